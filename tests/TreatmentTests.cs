/*
 * Drives the treatment-step components through simulated input and time. Host.Drag, Host.Touch and
 * Host.Tap feed pointer positions, Host.Frame and Host.Run advance frames and seconds, and
 * SendMessage invokes the message names the components respond to. Most tests chain components: a
 * drag, trigger or click component calls a step such as NexTObjectToActivate or ActivateNextIcon,
 * which hides the current tool and enables the next object and its indicator. The sound and
 * particle helpers from Sounds() and Particles() record what played and where. Tools are placed
 * away from their targets so they collide only when moved onto them, and time runs are split to
 * check both sides of each delay.
 */
using EngineHost;
using static EngineHost.Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The treatment steps.</summary>
public class TreatmentTests : GameTest
{
	/// <summary>
	/// The thermometer starts at (-3, -3) and the mouth at (0, 1), so only the drag between them
	/// makes them touch and sends NextObjectActivateCall.
	/// </summary>
	[Fact]
	public void ToolDraggedOntoItsTargetMovesTheChainOn()
	{
		ParticleSystem[] particles = null;
		GameObject tool = null, next = null, hand = null;
		Scene(3, () =>
		{
			Sounds();
			particles = Particles();
			tool = Obj("thermometer", -3, -3);
			tool.AddComponent<BoxCollider2D>();
			GameObject mouth = Obj("mouth", 0, 1);
			mouth.AddComponent<BoxCollider2D>();
			bottleDraging drag = tool.AddComponent<bottleDraging>();
			drag.detectCollisionWithThisObject = mouth;
			drag.messageNameOnCollision = "NextObjectActivateCall";
			drag.particle = Add<ParticleSystem>("spray");
			mouth.AddComponent<PlaySoundofObject>().soundName = SoundName.breath;
			NexTObjectToActivate step = mouth.AddComponent<NexTObjectToActivate>();
			step.CurrentObjectOff = tool;
			step.NextObject = next = Obj("stethoscope", 2, 0, null, false);
			step.NextIndicator = hand = Obj("hand", 2, 1, null, false);
		});
		Host.Frame();
		// PlaySoundofObject has the breath sound playing after the first frame; the step stops it
		// once the chain moves on.
		Assert.True(Playing(SoundName.breath));
		Host.Drag(new Vector2(-3, -3), new Vector2(0, 1));
		// After the drop the tool is hidden and its particle stopped, and the stethoscope and hand
		// appear. The sprinkle sound plays, and the shared particle at index 1 plays at the tool's
		// starting x of -3.
		Assert.False(tool.activeSelf || tool.GetComponent<bottleDraging>().particle.isPlaying);
		Assert.True(next.activeSelf && hand.activeSelf);
		Assert.False(Playing(SoundName.breath));
		Assert.True(Playing(SoundName.sprinkle));
		Assert.True(particles[1].isPlaying);
		Assert.Equal(-3, particles[1].transform.position.x);
	}

	/// <summary>
	/// The cotton sits at (0.3, 0.3) with a 0.2 box and dontDetectCollision. Its drag component
	/// starts disabled, and one frame must pass without any exception before it is enabled.
	/// </summary>
	[Fact]
	public void DraggedToolIsClampedReturnsAndLandsWhereTold()
	{
		bottleDraging drag = null;
		Sprite used = Blank("used");
		GameObject pupil = null;
		Scene(3, () =>
		{
			GameObject cotton = Obj("cotton", 0.3f, 0.3f);
			cotton.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
			cotton.AddComponent<SpriteRenderer>().sprite = Blank("clean");
			ChangeIcon icon = cotton.AddComponent<ChangeIcon>();
			icon.spriteToChange = used;
			icon.indicator = Add<SpriteRenderer>("glow").gameObject;
			drag = cotton.AddComponent<bottleDraging>();
			drag.dontDetectCollision = true;
			drag.particle = Add<ParticleSystem>("fluff");
			drag.clampValues = true;
			drag.enabled = false;
			drag.SendMessageOnMouseDown = drag.SendMessageOnMouseUp = true;
			drag.targetMouseUpDown = cotton;
			drag.messageNameDown = "ChangeSpriteCotton";
			drag.messageNameUp = "RetainSpriteCotton";
			EyeMovement eye = Add<EyeMovement>("pupil");
			eye.eye = Obj("eye", 0.3f, 2);
			eye.XminClampValue = eye.YminClampValue = -9;
			eye.XmaxClampValue = eye.YmaxClampValue = 9;
			pupil = eye.gameObject;
		});
		Host.Frame();
		Assert.Empty(Host.Exceptions);
		drag.enabled = true;
		Host.Frame();
		SpriteRenderer sprite = drag.GetComponent<SpriteRenderer>();
		// Touching down on the cotton sends ChangeSpriteCotton, so ChangeIcon shows the used
		// sprite and the glow, and the particle plays. The pupil is expected at y 1.85, with its
		// eye at y 2.
		Host.Touch(new Vector2(0.3f, 0.3f), TouchPhase.Began);
		Host.Frame();
		Assert.Same(used, sprite.sprite);
		Assert.True(drag.particle.isPlaying);
		Assert.True(GameObject.Find("glow").GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(1.85f, pupil.transform.position.y, 3);
		// Moving the touch to (3, -3) leaves the cotton at (0.5, 0.1) because clampValues is set.
		// Each axis stops 0.2 from its start of 0.3.
		Host.Touch(new Vector2(3, -3), TouchPhase.Moved);
		Host.Frame();
		Assert.Equal(new Vector2(0.5f, 0.1f), (Vector2)drag.transform.position);
		// Releasing returns the cotton to (0.3, 0.3), sends RetainSpriteCotton so the used sprite
		// is replaced, and stops the particle.
		Host.Touch(new Vector2(3, -3), TouchPhase.Ended);
		Host.Frame();
		Assert.Equal(new Vector2(0.3f, 0.3f), (Vector2)drag.transform.position);
		Assert.NotSame(used, sprite.sprite);
		Assert.False(drag.particle.isPlaying);

		// With moveToMyPosition set, the release places the tool at mouseUpPos (0.2, 0.4) rather
		// than at the drag's end point (2, 2).
		drag.moveToMyPosition = true;
		drag.mouseUpPos = new Vector3(0.2f, 0.4f, 0);
		Host.Drag(new Vector2(0.3f, 0.3f), new Vector2(2, 2));
		Assert.Equal(new Vector2(0.2f, 0.4f), (Vector2)drag.transform.position);
	}

	/// <summary>
	/// The injection and the arm trigger are placed apart, so the arm is reached only by the touch
	/// move.
	/// </summary>
	[Fact]
	public void ToolDroppedOnATriggerSetsTheFaceAndShowsTheNextObject()
	{
		MomyAnimationController mom = null;
		GameObject injection = null, arm = null, next = null, hand = null, sugar = null;
		SpriteRenderer sugarHint = null;
		Sprite[] sprites = { Blank("rest"), Blank("held") };
		Scene(3, () =>
		{
			Sounds();
			mom = Mom();
			injection = Obj("injection", -3, -3);
			injection.AddComponent<BoxCollider2D>();
			injection.AddComponent<SpriteRenderer>();
			Drag_Asf drag = injection.AddComponent<Drag_Asf>();
			drag.indicator = hand = Obj("hand");
			drag.sugaritem = sugar = Obj("sugar", 0, 0, null, false);
			drag.spriteToChange = sprites;
			arm = Obj("arm", 0, 1);
			arm.AddComponent<BoxCollider2D>().isTrigger = true;
			collisionDetector_Asf target = arm.AddComponent<collisionDetector_Asf>();
			target.msg = "ouch";
			target.ObjectToBeActivate = next = Obj("plaster", 0, 0, null, false);
			target.SugarIndiactor = Obj("sugar hint");
			sugarHint = target.SugarIndiactor.AddComponent<SpriteRenderer>();
		});
		Host.Frame();
		SpriteRenderer lips = mom.lipExpression.GetComponent<SpriteRenderer>();
		// Touching the injection swaps in sprites[1], shows the sugar item and hides the hand.
		Host.Touch(new Vector2(-3, -3), TouchPhase.Began);
		Host.Frame();
		Assert.Same(sprites[1], injection.GetComponent<SpriteRenderer>().sprite);
		Assert.True(sugar.activeSelf && !hand.activeSelf);
		// Moving onto the arm's trigger hides both objects, activates the plaster, disables the
		// sugar hint's renderer and plays dragdrop. It also sets the mom's lips to Ouch, and they
		// are back to Smile by 2.1 s.
		Host.Touch(new Vector2(0, 1), TouchPhase.Moved);
		Host.Frame();
		Assert.False(injection.activeSelf || arm.activeSelf);
		Assert.True(next.activeSelf);
		Assert.False(sugarHint.enabled);
		Assert.True(Playing(SoundName.dragdrop));
		Assert.Same(mom.lips[(int)LipAnim.Ouch], lips.sprite);
		Host.Run(2.1f);
		Assert.Same(mom.lips[(int)LipAnim.Smile], lips.sprite);
	}

	/// <summary>
	/// The probe is a trigger moved onto the belly by setting its position directly.
	/// collisionDetectorHa hides the belly and activates the gel. The gel's
	/// NexTObjectToActivate_ha, with nextObjectCallOnCollider, waits invokeTime 0.5 s before hiding
	/// the probe and showing the screen. The particle at index 1 ends at x -2.5.
	/// </summary>
	[Fact]
	public void TriggerTargetsHideThemselvesAndStepOnAfterTheirTime()
	{
		ParticleSystem[] particles = null;
		GameObject probe = null, belly = null, gel = null, next = null;
		Scene(4, () =>
		{
			Sounds();
			particles = Particles();
			probe = Obj("probe", 5, 5);
			probe.AddComponent<BoxCollider2D>().isTrigger = true;
			belly = Obj("belly");
			belly.AddComponent<BoxCollider2D>();
			belly.AddComponent<collisionDetectorHa>().ObjectToBeActivate = new[] { gel = Obj("gel", 0, 0, null, false) };
			NexTObjectToActivate_ha step = gel.AddComponent<NexTObjectToActivate_ha>();
			step.nextObjectCallOnCollider = true;
			step.invokeTime = 0.5f;
			step.CurrentObjectOff = probe;
			step.NextObject = next = Obj("screen", 0, 0, null, false);
		});
		Host.Frame();
		probe.transform.position = Vector3.zero;
		Host.Frame();
		Assert.False(belly.activeSelf);
		Assert.True(gel.activeSelf && Playing(SoundName.dragdrop));
		Host.Run(0.6f);
		Assert.True(next.activeSelf && !probe.activeSelf);
		Assert.Equal(-2.5f, particles[1].transform.position.x);
	}

	/// <summary>
	/// Visit rebuilds scene 3 so that presses from an earlier visit can be shown not to carry over.
	/// After two presses and a reload, each of three presses turns on frame1 and the needle
	/// Animator and returns to frame2 after 0.3 s. Only the fourth press disables frame2's
	/// collider, and the sample appears 0.5 s after that.
	/// </summary>
	[Fact]
	public void FourBloodPressurePressesOpenTheNextItem()
	{
		GameObject cuff = null, needle = null, frame1 = null, frame2 = null, sample = null;
		void Visit() => Scene(3, () =>
		{
			cuff = Obj("cuff");
			ClickEvents_Asf bp = cuff.AddComponent<ClickEvents_Asf>();
			bp.niddle = needle = Obj("needle");
			needle.AddComponent<Animator>().enabled = false;
			bp.Bpframe1 = frame1 = Obj("frame1", 0, 0, null, false);
			bp.Bpframe2 = frame2 = Obj("frame2");
			frame2.AddComponent<BoxCollider2D>();
			cuff.AddComponent<NexTObjectToActivate>().NextObject = sample = Obj("sample", 0, 0, null, false);
		});
		Visit();
		Host.Frame();
		cuff.SendMessage("BpClicked");
		cuff.SendMessage("BpClicked");
		Visit();
		Host.Frame();
		for (int press = 1; press <= 3; press++)
		{
			cuff.SendMessage("BpClicked");
			Assert.True(frame1.activeSelf && !frame2.activeSelf && needle.GetComponent<Animator>().enabled);
			Host.Run(0.3f);
			Assert.True(frame2.activeSelf && !frame1.activeSelf && !needle.GetComponent<Animator>().enabled);
		}
		Assert.True(frame2.GetComponent<BoxCollider2D>().enabled);
		cuff.SendMessage("BpClicked");
		Host.Run(0.3f);
		Assert.False(frame2.GetComponent<BoxCollider2D>().enabled);
		Assert.False(sample.activeSelf);
		Host.Run(0.5f);
		Assert.True(sample.activeSelf);
	}

	/// <summary>
	/// The counter has limit 5 and one shared setup, and each case sets only msg.
	/// </summary>
	[Theory]
	[InlineData("temp")]
	[InlineData("sugar")]
	public void CounterRunsToItsLimitThenMovesOnOrEndsTheStage(string test)
	{
		TextController_Asf counter = null;
		GameObject next = null;
		Scene(3, () =>
		{
			Sounds();
			counter = Add<TextController_Asf>("glucometer");
			counter.limit = 5;
			counter.msg = test;
			counter.TextOn = Obj("reading");
			counter.text = counter.TextOn.AddComponent<Text>();
			counter.gameObject.AddComponent<PlaySoundofObject>().soundName = SoundName.ecg;
			counter.gameObject.AddComponent<NexTObjectToActivate>().NextObject = next = Obj("next", 0, 0, null, false);
			counter.gameObject.AddComponent<SceneEnded_Asf>();
		});
		// The reading shows 2 at 0.3 s and is hidden at 0.65 s. It shows 4 at 1.55 s with the ecg
		// sound playing.
		Host.Run(0.3f);
		Assert.Equal("2", counter.text.text);
		Host.Run(0.35f);
		Assert.False(counter.TextOn.activeSelf);
		Host.Run(0.9f);
		Assert.Equal("4", counter.text.text);
		Assert.True(counter.TextOn.activeSelf && Playing(SoundName.ecg));
		// By 2.05 s the sound has stopped. With temp the counter activates the next object and
		// hides the reading; with sugar it ends the stage and sets isFromGamePlay instead.
		Host.Run(0.5f);
		Assert.False(Playing(SoundName.ecg));
		Assert.Equal(test == "temp", next.activeSelf);
		Assert.Equal(test == "temp", !counter.TextOn.activeSelf);
		Assert.Equal(test == "sugar", ProjectManager.isFromGamePlay);
	}

	/// <summary>
	/// Three dust pieces fade by 0.5 per hit and report to the bar. Two cream pieces start
	/// transparent and fill by 0.4 per hit. All pieces sit at x = 3 × index, spaced apart so that
	/// each wipe touches one piece.
	/// </summary>
	[Fact]
	public void DustFadesPerHitAndTheLastPieceMovesToTheNextIcon()
	{
		GameObject sponge = null, bar = null, nextIcon = null, icon = null;
		GameObject[] dust = new GameObject[3];
		Scene(3, () =>
		{
			sponge = Obj("sponge", -5, 0);
			sponge.AddComponent<BoxCollider2D>();
			sponge.AddComponent<Rigidbody2D>();
			bar = Obj("bar");
			bar.transform.localScale = new Vector3(1, 0, 1);
			bar.AddComponent<SpriteRenderer>();
			bar.AddComponent<SpriteOnOff>().OnOffOnClick = true;
			GameObject laserDust = Obj("Laser_Dust");
			for (int i = 0; i < 3; i++)
			{
				dust[i] = Obj("dust" + i, 3 * i, 0, laserDust);
				dust[i].AddComponent<SpriteRenderer>();
				dust[i].AddComponent<BoxCollider2D>();
				Transparency0_1 fade = dust[i].AddComponent<Transparency0_1>();
				fade.transparencyFrom = Transparency.OneTo0;
				fade.decreaseAlphaBy = 0.5f;
				fade.checkCollision = true;
				fade.checkCollisionWith = "sponge";
				fade.hasBarController = true;
				fade.barController = bar;
				fade.sendMessageOnCompletion = true;
				fade.target = bar;
				fade.message = "OnClickSpriteOnOff";
			}
			for (int i = 3; i < 5; i++)
			{
				GameObject cream = Obj("cream" + i, 3 * i, 0);
				cream.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
				cream.AddComponent<BoxCollider2D>();
				Transparency0_1 fill = cream.AddComponent<Transparency0_1>();
				fill.transparencyFrom = Transparency.ZeroTo1;
				fill.increaseAlphaBy = 0.4f;
				fill.checkCollision = true;
				fill.checkCollisionWith = "sponge";
			}
			icon = Obj("laser icon");
			icon.AddComponent<ActivateNextIcon>().NextIcon = nextIcon = Obj("spray icon", 0, 0, null, false);
		});
		Host.Frame();
		// Moves the sponge onto the piece at x = 3 × piece for one frame, then back to x -5. Each
		// call therefore makes one separate touch with that piece.
		void Wipe(int piece)
		{
			sponge.transform.position = new Vector3(3 * piece, 0, 0);
			Host.Frame();
			sponge.transform.position = new Vector3(-5, 0, 0);
			Host.Frame();
		}
		// One hit takes dust0's alpha from 1 to 0.5 and the bar's y scale from 0 to 0.2. A second
		// hit destroys dust0, and 0.5 s later the bar's renderer is off.
		Wipe(0);
		Assert.Equal(0.5f, dust[0].GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(0.2f, bar.transform.localScale.y, 3);
		Wipe(0);
		Assert.True(dust[0] == null);
		Assert.False(nextIcon.activeSelf);
		Host.Run(0.5f);
		Assert.False(bar.GetComponent<SpriteRenderer>().enabled);
		// After dust1 is also cleared, the laser icon hides, the spray icon shows and Laser_Dust
		// is gone, even though dust2 was never wiped.
		Wipe(1);
		Wipe(1);
		Host.Frame();
		Assert.True(nextIcon.activeSelf && !icon.activeSelf);
		Assert.Null(GameObject.Find("Laser_Dust"));
		// One hit each on the two cream pieces brings cream4 from 0 to 0.4 alpha.
		Wipe(3);
		Wipe(4);
		Assert.Equal(0.4f, GameObject.Find("cream4").GetComponent<SpriteRenderer>().color.a, 3);
	}

	/// <summary>
	/// The probe's collider is at the origin, so a tap at (0.2, 0.2) hits it. The tap shows and
	/// animates the baby, hides the hand, and keeps the result hidden until waitTime 1 s has
	/// passed.
	/// </summary>
	[Fact]
	public void UltrasoundProbeShowsTheBabyThenTheResult()
	{
		UltraSoundResult probe = null;
		Scene(4, () =>
		{
			probe = Add<UltraSoundResult>("probe");
			probe.gameObject.AddComponent<BoxCollider2D>();
			probe.waitTime = 1;
			probe.indicator = Obj("hand");
			probe.Baby = Obj("baby");
			probe.Baby.AddComponent<SpriteRenderer>().enabled = false;
			probe.Baby.AddComponent<Animator>().enabled = false;
			probe.ultraSoundResult = Obj("result", 0, 0, null, false);
		});
		Host.Frame();
		Host.Tap(new Vector2(0.2f, 0.2f));
		Assert.True(probe.Baby.GetComponent<SpriteRenderer>().enabled && probe.Baby.GetComponent<Animator>().enabled);
		Assert.False(probe.indicator.activeSelf || probe.ultraSoundResult.activeSelf);
		Host.Run(1);
		Assert.True(probe.ultraSoundResult.activeSelf);
	}

	/// <summary>
	/// One tool object carries several receivers, and each SendMessage checks the effect of a
	/// single message name on the shared sprite, collider or Animator.
	/// </summary>
	[Fact]
	public void AnimationEventsSwapSpritesAndMoveTheStepsOn()
	{
		GameObject tool = null, sheet = null, chord = null, heart = null, tray = null, nextIcon = null, light = null, lightButton = null;
		Sprite used = Blank("used"), laugh = Blank("laugh"), cry = Blank("cry");
		Sprite[] set = { Blank("a"), Blank("b") };
		Scene(3, () =>
		{
			Sounds();
			tool = Obj("laser");
			tool.AddComponent<SpriteRenderer>();
			tool.AddComponent<BoxCollider2D>();
			ChangeIcon icon = tool.AddComponent<ChangeIcon>();
			icon.spriteToChange = used;
			icon.indicator = Add<SpriteRenderer>("laser glow").gameObject;
			icon.Indicators = new[] { Add<SpriteRenderer>("spot").gameObject, null };
			icon.sprayParticle = Obj("spray", 0, 0, null, false);
			Add<SpriteRenderer>("LaserAnimation").enabled = false;
			tool.AddComponent<ChangeSprite>().setOfSprites = set;
			tool.GetComponent<ChangeSprite>().sp = cry;
			ChangeLips lips = tool.AddComponent<ChangeLips>();
			lips.laugh = laugh;
			lips.cry = cry;
			tool.AddComponent<ColorController>();
			tool.AddComponent<Animator>();
			tool.AddComponent<AfterAnim_f>();

			sheet = Obj("sheet");
			sheet.AddComponent<SpriteRenderer>();
			sheet.AddComponent<BoxCollider2D>();
			sheet.AddComponent<SceneEnded_Asf>();
			AnimationObjectCaller caller = sheet.AddComponent<AnimationObjectCaller>();
			caller.injection = Obj("injection", 0, 0, null, false);
			caller.injection.AddComponent<iTweenMoveHelper>().enabled = false;
			caller.chord1 = chord = Obj("chord1");
			caller.chord2 = Obj("chord2");
			foreach (GameObject g in new[] { caller.chord1, caller.chord2 })
			{
				iTweenMoveHelper move = g.AddComponent<iTweenMoveHelper>();
				move.position = new Vector3(4, 0, 0);
				move.enabled = false;
			}
			caller.Boy = Obj("boy");
			caller.Girl = Obj("girl");
			caller.FoldedBaby = Obj("folded baby", 0, 0, null, false);
			caller.sheetindicator = Obj("sheet hand");

			heart = Obj("heart");
			heart.AddComponent<HeartBack>();
			Add<SpriteRenderer>("tray heart").enabled = false;
			tray = GameObject.Find("tray heart");
			Obj("HeartCutAnim");
			Obj("heart icon").AddComponent<ActivateNextIcon>().NextIcon = nextIcon = Obj("next icon", 0, 0, null, false);

			light = Obj("light");
			light.AddComponent<Animator>().enabled = false;
			LightAnimationOn lamp = light.AddComponent<LightAnimationOn>();
			lamp.indicator = Obj("light hand");
			lamp.LightClick = lightButton = Obj("light switch");
			lightButton.AddComponent<tk2dButton>().enabled = false;
		});
		Host.Frame();
		SpriteRenderer sprite = tool.GetComponent<SpriteRenderer>();
		BoxCollider2D box = tool.GetComponent<BoxCollider2D>();
		// ChangeSprite swaps in the used sprite, grows the collider to 1 by 5 and lights the glow.
		// RetainSprite clears the sprite and returns the collider to 1 by 1.
		tool.SendMessage("ChangeSprite");
		Assert.Same(used, sprite.sprite);
		Assert.Equal(new Vector2(1, 5), box.size);
		Assert.True(GameObject.Find("laser glow").GetComponent<SpriteRenderer>().enabled);
		tool.SendMessage("RetainSprite");
		Assert.Null(sprite.sprite);
		Assert.Equal(new Vector2(1, 1), box.size);
		// OnLaserAnimation enables LaserAnimation and the first Indicators entry. OffSprayParticle
		// turns that entry off again, and OnSprayParticle leaves the spray object findable.
		tool.SendMessage("OnLaserAnimation");
		Assert.True(GameObject.Find("LaserAnimation").GetComponent<SpriteRenderer>().enabled && GameObject.Find("spot").GetComponent<SpriteRenderer>().enabled);
		tool.SendMessage("OffSprayParticle");
		Assert.False(GameObject.Find("spot").GetComponent<SpriteRenderer>().enabled);
		tool.SendMessage("OnSprayParticle");
		Assert.NotNull(GameObject.Find("spray"));

		// ChangeNextSprite steps through setOfSprites in order. Laugh then sets the laugh sprite,
		// and Change sets sp, which is the cry sprite.
		tool.SendMessage("ChangeNextSprite");
		Assert.Same(set[0], sprite.sprite);
		tool.SendMessage("ChangeNextSprite");
		Assert.Same(set[1], sprite.sprite);
		tool.SendMessage("Laugh");
		Assert.Same(laugh, sprite.sprite);
		tool.SendMessage("Change");
		Assert.Same(cry, sprite.sprite);
		// StopTransparency is expected to fire the StartTransparency0 trigger, and After_AnimSpray
		// plays the spray sound.
		tool.SendMessage("StopTransparency");
		Assert.Equal("StartTransparency0", tool.GetComponent<Animator>().lastTrigger);
		tool.SendMessage("After_AnimSpray");
		Assert.True(Playing(SoundName.spray));

		// The message enables the tray heart at once and has removed HeartCutAnim by 1.9 s.
		// Between 1.9 and 2.1 s the heart reaches x -11, the next icon shows, and the light
		// switch's tk2dButton is enabled.
		heart.SendMessage("MovePlateActivateHeartDestroyHeartCutAnim");
		Assert.True(tray.GetComponent<SpriteRenderer>().enabled);
		Host.Run(1.9f);
		Assert.Null(GameObject.Find("HeartCutAnim"));
		Assert.False(nextIcon.activeSelf);
		Host.Run(0.2f);
		Assert.Equal(-11, heart.transform.position.x, 3);
		Assert.True(nextIcon.activeSelf);
		Assert.True(lightButton.GetComponent<tk2dButton>().enabled);
		// AnimationOn starts the light's Animator, after which the light hand can no longer be
		// found.
		light.SendMessage("AnimationOn");
		Assert.True(light.GetComponent<Animator>().enabled);
		Assert.Null(GameObject.Find("light hand"));

		// InjectionCaller makes the injection findable, and ItweenOfChords moves chord1 to its
		// helper's x 4 within 1.1 s. SheetClose shows the folded baby and removes the boy and the
		// sheet hand. It also disables the sheet's renderer and collider and sets isFromGamePlay.
		sheet.SendMessage("InjectionCaller");
		Assert.NotNull(GameObject.Find("injection"));
		sheet.SendMessage("ItweenOfChords");
		Host.Run(1.1f);
		Assert.Equal(4, chord.transform.position.x, 3);
		sheet.SendMessage("SheetClose");
		Assert.True(GameObject.Find("folded baby") != null && GameObject.Find("boy") == null && GameObject.Find("sheet hand") == null);
		Assert.False(sheet.GetComponent<SpriteRenderer>().enabled || sheet.GetComponent<BoxCollider2D>().enabled);
		Assert.True(ProjectManager.isFromGamePlay);
	}

	/// <summary>
	/// Each tap-driven object sits at its own corner, (2, 2), (-2, 2), (-2, -2) or (2, -2), so each
	/// Host.Tap or Touch hits only one collider.
	/// </summary>
	[Fact]
	public void TapsAndDirectionButtonsActOnTheirObjects()
	{
		GameObject patient = null, tube = null, gel = null, right = null, button = null, target = null, mask = null;
		GameObject[] gels = null, items = null;
		Sprite[] placed = { Blank("pink"), Blank("blue") };
		NextBackGenericSelection picker = null;
		Scene(3, () =>
		{
			Sounds();
			Mom();
			tube = Obj("tube", 2, 2);
			tube.AddComponent<BoxCollider2D>();
			tube.AddComponent<SpriteRenderer>();
			AnimationHandler squeeze = tube.AddComponent<AnimationHandler>();
			squeeze.TubeParent = tube;
			squeeze.animationDelayTime = 0.5f;
			squeeze.selectAnimation = LipAnim.Sad;
			squeeze.expressionChangeTime = 1;
			squeeze.myAnimations = tube.AddComponent<Animation>();
			squeeze.indicator = Obj("tube hand");

			gel = Obj("gel", -2, 2);
			gel.AddComponent<BoxCollider2D>();
			gel.AddComponent<SpriteRenderer>();
			gels = new[] { Obj("gel0", 0, 0, null, false), Obj("gel1", 0, 0, null, false), Obj("gel2", 0, 0, null, false) };
			gel.AddComponent<OnclickSpriteChanger>().gellSprites = gels;

			patient = Obj("patient");
			right = Obj("right", -2, -2);
			right.AddComponent<BoxCollider2D>();
			control_moves move = right.AddComponent<control_moves>();
			move.moving_obj = patient;
			move.msg = "right";

			target = Obj("step");
			target.AddComponent<ColorController>();
			target.AddComponent<Animator>();
			button = Obj("ok", 2, -2);
			button.AddComponent<BoxCollider2D>();
			ButtonClicked click = button.AddComponent<ButtonClicked>();
			click.TragetObject = target;
			click.SendMessageToTraget = "SetDefault";

			mask = Obj("DepthMask");
			mask.AddComponent<iTweenMoveHelper>().position = new Vector3(0, 3, 0);
			mask.GetComponent<iTweenMoveHelper>().enabled = false;
			StartStopAnimation anim = Add<StartStopAnimation>("baby");
			anim.gameObject.AddComponent<Animator>();
			anim.startParameterName = "Start";
			anim.stopParameterName = "Stop";
			anim.autoStopAnim = true;
			anim.stopAutoAnimAfterTime = 1;
			anim.gameObject.AddComponent<BoxCollider>();
			Host.Set(anim, "OnCollisionStartAnimation", true);
			Host.Set(anim, "nameCheckForCollision", "bottle");
			Obj("bottle", 9, 9).AddComponent<BoxCollider>();

			GameObject dialog = Obj("dress dialog");
			items = new[] { Obj("item0", 0, 0, dialog, false), Obj("item1", 0, 0, dialog), Obj("item2", 0, 0, dialog, false) };
			picker = dialog.AddComponent<NextBackGenericSelection>();
			picker.items = items;
			picker.NextBtn = Obj("next");
			picker.BackBtn = Obj("back");
			picker.DialogBox = dialog;
			picker.target = target;
			picker.message = "StartTransparency";
			picker.messageOnItemClicked = "StopTransparency";
			picker.sprites = placed;
			picker.toFindPlacedObject = "dress";
			Add<SpriteRenderer>("dress");
			Packet_Particle packet = Add<Packet_Particle>("packet");
			packet.particles = new[] { Add<ParticleSystem>("confetti") };
		});
		Host.Frame();
		Animator animator = GameObject.Find("baby").GetComponent<Animator>();
		// StartStopAnimation fires Start in the first frame. With autoStopAnim it later fires
		// Stop, which is seen after the 4.1 s run.
		Assert.Equal("Start", animator.lastTrigger);

		// Tapping the tube plays its Animation, removes the hand and sets the lips to Sad. After
		// animationDelayTime 0.5 s, the tube's renderer and collider are off.
		Host.Tap(new Vector2(2, 2));
		Assert.True(tube.GetComponent<Animation>().isPlaying);
		Assert.Null(GameObject.Find("tube hand"));
		Assert.Same(ProjectManager.LipsChange.lips[(int)LipAnim.Sad], GameObject.Find("lips").GetComponent<SpriteRenderer>().sprite);
		Host.Run(0.5f);
		Assert.False(tube.GetComponent<SpriteRenderer>().enabled || tube.GetComponent<BoxCollider2D>().enabled);

		// Tapping the gel hides its renderer and shows gels[0]. Within 4.1 s the sequence ends
		// with only gels[2] active.
		Host.Tap(new Vector2(-2, 2));
		Assert.False(gel.GetComponent<SpriteRenderer>().enabled);
		Assert.True(gels[0].activeSelf);
		Host.Run(4.1f);
		Assert.True(gels[2].activeSelf && !gels[0].activeSelf && !gels[1].activeSelf);
		Assert.Equal("Stop", animator.lastTrigger);

		// Holding the right button for 30 frames (began, 28 stationary, ended) and then waiting
		// 0.5 s leaves the patient at x 5.
		Host.Touch(new Vector2(-2, -2), TouchPhase.Began);
		Host.Frame();
		for (int i = 0; i < 28; i++)
		{
			Host.Touch(new Vector2(-2, -2), TouchPhase.Stationary);
			Host.Frame();
		}
		Host.Touch(new Vector2(-2, -2), TouchPhase.Ended);
		Host.Frame();
		Host.Run(0.5f);
		Assert.Equal(5, patient.transform.position.x, 2);

		// The ok button sends SetDefault to the target, which is seen as the DefaultState trigger,
		// and plays buttonpress.
		Host.Tap(new Vector2(2, -2));
		Assert.Equal("DefaultState", target.GetComponent<Animator>().lastTrigger);
		Assert.True(Playing(SoundName.buttonpress));

		// Host.Set turns on the baby's collision start for objects named bottle. Moving the bottle
		// onto the baby fires Start again, and StartDepthMask then moves DepthMask to y 3 within
		// 1.1 s.
		GameObject.Find("bottle").transform.position = Vector3.zero;
		Host.Frame();
		Assert.Equal("Start", animator.lastTrigger);
		animator.gameObject.SendMessage("StartDepthMask");
		Host.Run(1.1f);
		Assert.Equal(3, mask.transform.position.y, 3);

		// Starting from item1, Next shows item2, the last item, and hides the Next button. Two
		// Backs reach item0 and hide Back.
		picker.SendMessage("Next");
		Assert.True(items[2].activeSelf && !items[1].activeSelf && !picker.NextBtn.activeSelf);
		picker.SendMessage("Back");
		picker.SendMessage("Back");
		Assert.True(items[0].activeSelf && !picker.BackBtn.activeSelf);
		// ItemClicked(1) places sprites[1] on the object named dress and sends StopTransparency to
		// the target, seen as StartTransparency0. It also plays the packet's confetti and parents
		// the packet to the main camera.
		picker.SendMessage("ItemClicked", 1);
		Assert.Same(placed[1], GameObject.Find("dress").GetComponent<SpriteRenderer>().sprite);
		Assert.Equal("StartTransparency0", target.GetComponent<Animator>().lastTrigger);
		Assert.True(GameObject.Find("confetti").GetComponent<ParticleSystem>().isPlaying);
		Assert.Same(Camera.main.transform, GameObject.Find("packet").transform.parent);
		// With onCloseSendMessage set, CloseDialog sends StartTransparency to the target, seen as
		// StartTransparency255, and deactivates the dialog.
		picker.onCloseSendMessage = true;
		picker.SendMessage("CloseDialog");
		Assert.Equal("StartTransparency255", target.GetComponent<Animator>().lastTrigger);
		Assert.False(picker.gameObject.activeSelf);
	}
}
