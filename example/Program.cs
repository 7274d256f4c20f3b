// The start: does the engine's part for the game's main path. It names the build list, builds each
// scene's objects from the project's components when the scene loads, feeds taps and runs frames:
// splash, main menu, Play, a mom and a baby, CheckUp, one treatment step, the stage's end, and back to
// the stage panel with the ultrasound stage unlocked.
using System;
using System.Collections.Generic;
using EngineHost;
using static EngineHost.Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Keyed by scene name and run from the sceneLoaded handler in Main; a loaded scene with no
	/// entry here, such as UltraSoundHa, gets no objects built.
	/// </summary>
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
	{
		{ "Splash", Splash }, { "MainMenu", MainMenu }, { "CharacterSelection", CharacterSelection }, { "CheckUp", CheckUp }
	};

	/// <summary>
	/// Returns the number of failed checks, so an exit code of zero means every Check passed.
	/// </summary>
	static int Main()
	{
		// Served first so that WWW_BASE_URL points at the loopback server before the Splash
		// scene's objects are built and can start a download.
		PromoServer.Start();
		// The order sets build indices: Splash is index 0, which Host.Start(0) loads.
		Host.Scenes("Splash", "MainMenu", "CharacterSelection", "CheckUp", "UltraSoundHa", "LabourRoom", "OperationTherater",
			"Spinal_Injection_scene", "Surgery_Scene", "BabyCleaning", "CMainScene");
		// Subscribed before Host.Start so that the first scene's builder runs as well.
		SceneManager.sceneLoaded += (scene, mode) => { if (scenes.ContainsKey(scene.name)) scenes[scene.name](); };

		Host.Start(0);
		// Run(3.5f) runs ceil(3.5 * 30 - 0.001) = 105 frames, past the 3-second afterTime set in
		// Splash, so MainMenu should be loaded by the check below.
		Host.Run(3.5f);
		Say("Promotion banner flag from the served plist: " + PlayerPrefs.GetString("CanShowPromotionBanner"));
		Check(Application.loadedLevelName == "MainMenu", "the splash hands over to the main menu");
		// Another 63 frames; the banner is built inactive, so finding it by name means the menu's
		// scripts switched it on.
		Host.Run(2.1f);
		Check(GameObject.Find("promotion banner") != null, "the main menu shows the house banner");

		// The Play object sits at (0, -2); with the camera at x = y = 0 the touch lands on the
		// same point on screen, and Tap gives one Began frame and one Ended frame.
		Host.Tap(new Vector2(0, -2));
		Host.Frame();
		Check(Application.loadedLevelName == "CharacterSelection", "Play opens CharacterSelection");

		Host.Frame();
		// The choices are made by calling the selection methods directly rather than by taps; the
		// Say line then prints what they stored in PlayerPrefs.
		GameObject.Find("MomSelection").GetComponent<MomSelection>().momSelected(2);
		GameObject.Find("BabySelection").GetComponent<BabySelection>().BabySelected();
		Say("Chosen: mom " + PlayerPrefs.GetInt("MomSelected") + ", baby " + PlayerPrefs.GetString("baby"));
		GameObject.Find("SceneSelection").GetComponent<SS>().LoadScene("CheckUp");
		Host.Run(1);
		Check(Application.loadedLevelName == "CheckUp", "the CheckUp stage loads");

		Host.Frame();
		// Starts on the thermometer at (-3, -3) and ends on the mouth at (0, 1), inside its 0.5 by
		// 0.3 collider, moving 0.3 right and 0.4 up in each of the 10 Moved frames.
		Host.Drag(new Vector2(-3, -3), new Vector2(0, 1));
		Check(GameObject.Find("thermometer") == null && GameObject.Find("result") != null, "the thermometer dragged to the mouth moves the chain on");

		// 90 frames for the result object's SceneEnded_Asf to end the stage.
		Host.Run(3);
		Check(Application.loadedLevelName == "CharacterSelection", "the stage ends and goes back to CharacterSelection");
		// 6 more frames, after which the stage panel, not the mom panel, should be the open one.
		Host.Run(0.2f);
		Check(GameObject.Find("SceneSelection") != null && GameObject.Find("MomSelection") == null, "the stage panel is open");
		Check(GameObject.Find("UltraSound").GetComponent<Button>().enabled, "the ultrasound stage is unlocked");
		// Script exceptions are reported but do not add to failures.
		Say(Host.Exceptions.Count + " script exceptions");
		return failures;
	}

	static int failures;

	static void Say(string line) { Console.WriteLine(">> " + line); }

	static void Check(bool ok, string what)
	{
		Say((ok ? "ok: " : "FAILED: ") + what);
		if (!ok) failures++;
	}

	/// <summary>
	/// Every builder calls this first: Host.Touch converts world points to screen points by
	/// subtracting Camera.main's x and y, so a camera at the origin keeps them equal.
	/// </summary>
	static void MainCamera()
	{
		Obj("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
	}

	static void Splash()
	{
		MainCamera();
		LoadMainMenuAfterTime splash = Obj("Splash").AddComponent<LoadMainMenuAfterTime>();
		splash.nameOfSceneToLoad = "MainMenu";
		splash.afterTime = 3;

		GameObject sound = Obj("SoundManager");
		List<SoundClass> sounds = new List<SoundClass>();
		// One AudioSource for each SoundName value, in enum order, all on the SoundManager object.
		foreach (SoundName id in Enum.GetValues(typeof(SoundName)))
			sounds.Add(new SoundClass { id = id, soundClip = sound.AddComponent<AudioSource>() });
		// Host.Set writes the field by reflection, so it works whether or not Sounds is public.
		Host.Set(sound.AddComponent<SoundManager>(), "Sounds", sounds);

		GameObject particles = Obj("Particles");
		// The array order must follow Particle_name, since particles_script indexes it by (int)p:
		// Ending_celebrations 0, Task_Complition 1.
		particles.AddComponent<particles_script>().particles = new[] {
			Obj("Ending_celebrations", 0, 0, particles).AddComponent<ParticleSystem>(),
			Obj("Task_Complition", 0, 0, particles).AddComponent<ParticleSystem>() };
		GameObject completion = Obj("CompletionParticle");
		completion.AddComponent<CompletionParticle>();
		Obj("stars", 0, 0, completion).AddComponent<ParticleSystem>();

		Obj("GetLink").AddComponent<GetLink>();
		Obj("OpenIAB").AddComponent<InAppBtn>();
		GameObject admob = Obj("AdMob");
		admob.AddComponent<GoogleMobileAdsDemoScript>();
		admob.AddComponent<DontDestroyOnLoad>();

		GameObject handler = Obj("WatchVideoHandler");
		handler.AddComponent<InitializeVungle>();
		handler.AddComponent<ShowVungle>();
		// WatchVieo opens panels[0] when no video is available and panels[1] when there is no
		// internet, so this order matters.
		handler.AddComponent<WatchVieo>().panels = new[] { Obj("NoAdsPanel", 0, 0, handler, false), Obj("NoInternetPanel", 0, 0, handler, false) };
		GameObject watchOrBuy = Obj("WatchVideoOrBuy", 0, 19.81f, handler, false);
		GameObject watch = Obj("watch video button", 0, 19, watchOrBuy);
		watch.AddComponent<BoxCollider>();
		watch.AddComponent<tk2dButton>().messageName = "WatchVideoCaller";
	}

	static void MainMenu()
	{
		MainCamera();
		GameObject menu = Obj("Menu");
		GameObject hundred = Obj("hundred videos", 3, 4);
		hundred.AddComponent<WatchVideo_100>().text = hundred.AddComponent<Text>();
		menu.AddComponent<MainMenuButtons>().hundredVideos = hundred;
		// The tap in Main aims at (0, -2); the button sends the message Play to the Menu object.
		GameObject play = Obj("Play", 0, -2);
		play.AddComponent<BoxCollider>();
		tk2dButton button = play.AddComponent<tk2dButton>();
		button.targetObject = menu;
		button.messageName = "Play";

		GameObject soundButton = Obj("sound-button", 3, -4);
		soundButton.AddComponent<SpriteRenderer>();
		soundButton.AddComponent<GenericSoundOnOff>().OnOffSprites = new[] { Blank("sound on"), Blank("sound off") };
		Obj("SoundPlayer").AddComponent<SoundPlayer>().loop = true;

		DialogHandler dialogs = Obj("DialogController").AddComponent<DialogHandler>();
		dialogs.ExitDialog = Obj("ExitDialog", 0, 0, null, false);
		dialogs.RateUsDialog = Obj("RateUsDialog", 0, 0, null, false);
		dialogs.adFreeDialog = Obj("adFreeDialog", 0, 0, null, false);
		dialogs.ButtonsToDeactivate = new[] { play };

		CheckLink links = Obj("Check Links").AddComponent<CheckLink>();
		links.moreGames = Obj("more games", 0, 0, null, false);
		// Built inactive at (0, -5); Main's second check expects it to be switched on.
		links.promotionBanner = Obj("promotion banner", 0, -5, null, false);
		Obj("ChartBoost").AddComponent<ChartBoostGeneric>().CallTypeName = ChartBoostGeneric.CallType.MainMenu;
	}

	static void CharacterSelection()
	{
		MainCamera();
		Obj("PanelTEst").AddComponent<PanelTEst>();
		Obj("home", -4, 6).AddComponent<BoxCollider2D>();
		// The three panel objects are each handed to MomSelection, BabySelection and
		// CheckisFromGamePlay below.
		GameObject moms = Obj("MomSelection"), babies = Obj("BabySelection"), stages = Obj("SceneSelection");
		MomSelection mom = moms.AddComponent<MomSelection>();
		mom.momSelection = moms;
		mom.babySelection = babies;
		mom.sceneSelection = stages;
		BabySelection baby = babies.AddComponent<BabySelection>();
		baby.msg = "girl";
		baby.BabyObject = babies;
		baby.MomSelection = moms;
		baby.SelectionScene = stages;
		stages.AddComponent<SS>().loadingScenePanel = Obj("loading", 0, 0, stages, false);
		Obj("CheckUp", -2, 2, stages).AddComponent<Button>();
		GameObject ultrasound = Obj("UltraSound", 2, 2, stages);
		ultrasound.AddComponent<Button>();
		GameObject scroller = Obj("scroller", 0, 0, stages);
		scroller.AddComponent<ScrollRect>();
		// The lock sits on the UltraSound stage's button object; Main's last check reads that
		// button's enabled flag after the CheckUp stage ends.
		Locker locker = Obj("lock", 2, 2, ultrasound).AddComponent<Locker>();
		locker.lockID = LockID.ultrasound;
		locker.scroller = scroller;
		locker.unlockPopUp = Obj("unlock pop-up", 0, 0, stages, false);
		CheckisFromGamePlay start = Obj("CheckisFromGamePlay").AddComponent<CheckisFromGamePlay>();
		start.MomSelection = moms;
		start.BabySelection = babies;
		start.SceneSelection = stages;
		Obj("ChartBoost").AddComponent<ChartBoostGeneric>().CallTypeName = ChartBoostGeneric.CallType.Selection;
	}

	static void CheckUp()
	{
		MainCamera();
		Obj("SoundPlayer").AddComponent<SoundPlayer>().soundToPlay = SoundName.gameplay;
		GameObject mom = Obj("Mom", 0, 2);
		mom.AddComponent<SpriteRenderer>();
		mom.AddComponent<MomSpriteChanger>().MomSprites = new[] { Blank("asian mom"), Blank("black mom"), Blank("chinese mom"), Blank("english mom") };
		MomyAnimationController face = mom.AddComponent<MomyAnimationController>();
		face.lipExpression = Obj("lips", 0, 1.2f, mom);
		face.lipExpression.AddComponent<SpriteRenderer>();
		// One sprite per LipAnim name, in enum order, each named after its enum name.
		face.lips = Array.ConvertAll(Enum.GetNames(typeof(LipAnim)), Blank);

		GameObject thermometer = Obj("thermometer", -3, -3);
		thermometer.AddComponent<BoxCollider2D>();
		GameObject mouth = Obj("mouth", 0, 1);
		mouth.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.3f);
		bottleDraging drag = thermometer.AddComponent<bottleDraging>();
		drag.detectCollisionWithThisObject = mouth;
		drag.messageNameOnCollision = "NextObjectActivateCall";
		mouth.AddComponent<PlaySoundofObject>().soundName = SoundName.breath;
		NexTObjectToActivate step = mouth.AddComponent<NexTObjectToActivate>();
		step.CurrentObjectOff = thermometer;
		// Built inactive, so its SceneEnded_Asf, set to call the next scene on start, runs only
		// once the step turns this object on.
		step.NextObject = Obj("result", 2, 0, null, false);
		SceneEnded_Asf end = step.NextObject.AddComponent<SceneEnded_Asf>();
		end.CallNextSceneOnStart = true;
		end.playerPrefsvalue = 1;
	}
}
