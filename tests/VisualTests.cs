/*
 * Tests that build small scenes of game components, advance them frame by frame and check the
 * visible results. Each test fills a scene inside a Scene callback, captures objects into outer
 * locals, then steps time with Host.Frame, Host.Run or the Within helper before asserting on
 * renderers, sprites, transforms, sorting layers and scene loads. Within polls a condition once
 * per frame, so timing assertions pass as soon as the state appears rather than at a fixed moment.
 */
using System;
using System.Collections.Generic;
using EngineHost;
using static EngineHost.Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The visual behaviours.</summary>
public class VisualTests : GameTest
{
	/// <summary>Runs frames until the condition holds; false if it does not within the time.</summary>
	static bool Within(float seconds, Func<bool> condition)
	{
		// The condition is checked before each frame and once more after time runs out, so a state
		// reached on the final frame still counts.
		for (float t = 0; t < seconds; t += Host.FrameTime)
		{
			if (condition()) return true;
			Host.Frame();
		}
		return condition();
	}

	[Fact]
	public void BlinkersTogglersAndIndicatorsSwitchTheirSprites()
	{
		// Declared outside the callback so the scene setup can assign them and the assertions can
		// read them afterwards.
		SpriteRenderer eye = null, lamp = null, toggled = null, parent = null, child = null, sorted = null;
		Image blinkImage = null;
		Sprite[] frames = { Blank("closed"), Blank("open") };
		GameObject autodestruct = null, hint = null;
		Scene(3, () =>
		{
			Sounds();
			eye = Add<SpriteRenderer>("eye");
			eye.gameObject.AddComponent<Eye_Blinking>();
			blinkImage = Add<Image>("ui eye");
			blinkImage.gameObject.AddComponent<Eye_Blinking>();
			lamp = Add<SpriteRenderer>("lamp");
			lamp.gameObject.AddComponent<SpriteOnOff>();
			toggled = Add<SpriteRenderer>("monitor");
			toggled.gameObject.AddComponent<AudioSource>();
			// The AudioSource is added before Toggle_Sprite; the test later expects it to be
			// playing after the sprite swaps.
			toggled.gameObject.AddComponent<Toggle_Sprite>().spritesToToggle = frames;
			Add<Image>("screen").gameObject.AddComponent<ToggleSprites>().spritesToToggle = frames;
			parent = Add<SpriteRenderer>("parent");
			child = Add<SpriteRenderer>("child");
			SpriteIntelligence follow = parent.gameObject.AddComponent<SpriteIntelligence>();
			// Ties the child's renderer to the parent's enabled state, which the asserts after the
			// first frame rely on.
			follow.childs = new[] { child.gameObject };
			follow.ifParentSpriteisTrue = true;
			sorted = Add<SpriteRenderer>("sorted");
			SetSortingLayer sorting = sorted.gameObject.AddComponent<SetSortingLayer>();
			sorting.layer = "Front";
			sorting.sortingOrder = 7;
			sorting.OnStartSet = true;
			autodestruct = Obj("effect");
			autodestruct.AddComponent<CFX_AutodestructWhenNoChildren>();
			// Passes the effect as the last argument, so destroying "spark" later should leave
			// "effect" to remove itself.
			Obj("spark", 0, 0, autodestruct);
			hint = Obj("hint");
			hint.AddComponent<SpriteRenderer>();
			hint.AddComponent<Indicator>();
			hint.AddComponent<AfterAnimOnIndicator4>().Indicator = Obj("arrow");
			GameObject.Find("arrow").AddComponent<SpriteRenderer>();
			// Starting from 1 proves MultiResolution_Asf changed the aspect: 0.5625 is 9/16.
			Camera.main.aspect = 1;
			Camera.main.gameObject.AddComponent<MultiResolution_Asf>();
		});
		Host.Frame();
		Assert.Equal(0.5625f, Camera.main.aspect);
		Assert.False(lamp.enabled);
		Assert.Contains(GameObject.Find("screen").GetComponent<Image>().sprite, frames);
		Assert.True(child.enabled);
		parent.enabled = false;
		Host.Frame();
		Assert.False(child.enabled);
		Assert.Equal("Front", sorted.sortingLayerName);
		Assert.Equal(7, sorted.sortingOrder);
		sorted.SendMessage("ReSetSorting");
		Assert.Equal("Default", sorted.sortingLayerName);

		// Both the sprite and the UI image must hide within 0.7 s, then the sprite must show again
		// within 2.1 s.
		Assert.True(Within(0.7f, () => !eye.enabled && !blinkImage.enabled));
		Assert.True(Within(2.1f, () => eye.enabled));
		Assert.True(Within(1.5f, () => lamp.enabled));
		// Clicking turns the lamp off at once and starts the flashlightSwitch sound.
		lamp.GetComponent<SpriteOnOff>().OnClickSpriteOnOff();
		Assert.False(lamp.enabled);
		Assert.True(Playing(SoundName.flashlightSwitch));
		// The sprite must swap to frames[1] and then back to frames[0], each within 1.1 s.
		Assert.True(Within(1.1f, () => toggled.sprite == frames[1]));
		Assert.True(Within(1.1f, () => toggled.sprite == frames[0]));
		Assert.True(toggled.GetComponent<AudioSource>().isPlaying);

		Host.Frame();
		Assert.NotNull(GameObject.Find("effect"));
		UnityEngine.Object.Destroy(GameObject.Find("spark"));
		// Destroy takes effect at the end of a frame, so one frame removes the spark and a second
		// lets the effect notice it has no children.
		Host.Frame();
		Host.Frame();
		Assert.Null(GameObject.Find("effect"));

		// The Indicator component registers itself as ProjectManager.indicator during start-up.
		Assert.Same(hint.GetComponent<Indicator>(), ProjectManager.indicator);
		ProjectManager.indicator.SetActiveAtPos(new Vector2(1, 2));
		Assert.True(hint.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(new Vector2(1, 2), (Vector2)hint.transform.position);
		ProjectManager.ind.OffIndicator();
		// GameObject.Find returns only active objects, so null here means OffIndicator deactivated
		// the arrow.
		Assert.Null(GameObject.Find("arrow"));
		ProjectManager.ind.OnIndicator();
		Assert.NotNull(GameObject.Find("arrow"));
	}

	/// <summary>
	/// Names both the object and its pathName the same, and copies the nodes into a new list.
	/// </summary>
	static void PathNamed(string name, params Vector3[] nodes)
	{
		iTweenPath path = Add<iTweenPath>(name);
		path.pathName = name;
		path.nodes = new List<Vector3>(nodes);
	}

	[Fact]
	public void TweensAndRotatorsMoveTurnAndShakeTheirObjects()
	{
		GameObject walker = null, slider = null, door = null, shaker = null, fan = null, spinner = null;
		string[] moms = { "1-asian-mom", "2-black-mom", "3-chinese-mom", "4-english-mom" };
		Scene(2, () =>
		{
			PathNamed("walk", new Vector3(2, 0, 0), new Vector3(2, 2, 0));
			PathPlayer player = Add<PathPlayer>("walker");
			player.pathName = "walk";
			walker = player.gameObject;
			slider = Obj("slider");
			slider.AddComponent<MoveSample>();
			door = Obj("door");
			door.AddComponent<RotateSample>();
			shaker = Obj("shaker", 5, 5);
			Shaky shake = shaker.AddComponent<Shaky>();
			shake.floatUpto = 1;
			fan = Obj("fan");
			fan.AddComponent<CFX2_AutoRotate>();
			spinner = Obj("spinner");
			spinner.AddComponent<tk2dDemoButtonController>();
			spinner.AddComponent<SampleInfo>();
			foreach (string mom in new[] { "Asian", "Black", "Chinese", "English" })
				PathNamed("SinPath" + mom, new Vector3(0, 3, 0), new Vector3(0, 6, 0));
			foreach (string mom in moms) Obj(mom);
			Add<SelectionScene>("SelectionScene");
		});
		Host.Frame();
		spinner.SendMessage("SpinLeft");
		// After 0.5 s the shaker has moved but stays within floatUpto (1) of its start x of 5.
		Host.Run(0.5f);
		Assert.NotEqual(new Vector2(5, 5), (Vector2)shaker.transform.position);
		Assert.InRange(shaker.transform.position.x, 4, 6);
		// At 1.1 s in total, the walker sits on the last path node and the shaker is back at rest.
		Host.Run(0.6f);
		Assert.Equal(new Vector2(2, 2), (Vector2)walker.transform.position);
		Assert.Equal(2, slider.transform.position.x, 1);
		Assert.Equal(new Vector2(5, 5), (Vector2)shaker.transform.position);
		// 34 * 40 / 30 is about 45.33 degrees.
		Assert.Equal(34 * 40 / 30f, fan.transform.eulerAngles.y, 2);
		Assert.Equal(4.4f, spinner.transform.eulerAngles.y, 1);
		Assert.True(Within(0.5f, () => door.transform.eulerAngles.x >= 89.99f));
		Assert.True(Within(1.2f, () => slider.transform.position.x <= 0.01f));
		float[] highest = new float[4];
		// Records each object's highest y over 120 frames; every one must reach 6, the last node
		// of its SinPath.
		for (int frame = 0; frame < 120; frame++)
		{
			Host.Frame();
			for (int i = 0; i < 4; i++) highest[i] = Math.Max(highest[i], GameObject.Find(moms[i]).transform.position.y);
		}
		Assert.All(highest, y => Assert.Equal(6, y, 2));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void DemoReloadButtonReloadsTheScene()
	{
		// Registers a callback that creates "fresh" when "CheckUp" loads, so after the reload only
		// "fresh" should exist.
		OnLoad("CheckUp", () => Obj("fresh"));
		Scene(3, () => Obj("old").AddComponent<tk2dDemoReloadController>());
		GameObject.Find("old").SendMessage("Reload");
		Host.Frame();
		Loaded("CheckUp");
		Assert.Null(GameObject.Find("old"));
		Assert.NotNull(GameObject.Find("fresh"));
	}
}
