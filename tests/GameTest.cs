/*
 * Base of every test class: engine setup, the statics snapshot and scene-building helpers. The
 * scripts' non-constant, non-readonly static fields are captured once, and the constructor puts
 * them back after Host.Reset. Each test therefore starts from launch state even though the engine,
 * PlayerPrefs and statics are process-wide, which is also why the assembly disables parallel test
 * runs. Helpers build scenes by build index and add the common persistent objects: sounds, the
 * mother's face, particles and the video handler.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using EngineHost;
using static EngineHost.Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with a fresh engine, empty prefs and the scripts' statics as at launch.</summary>
public abstract class GameTest
{
	/// <summary>
	/// The capture runs when GameTest is first used, before any test body has changed a static.
	/// </summary>
	static readonly List<(FieldInfo field, object value)> statics = Capture();

	static List<(FieldInfo, object)> Capture()
	{
		List<(FieldInfo, object)> found = new List<(FieldInfo, object)>();
		foreach (Type t in typeof(ProjectManager).Assembly.GetTypes())
		{
			// Running each static constructor first means the captured values are the initialised
			// ones. A type first touched later cannot re-run its initialisers over restored
			// values.
			RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			// Constants cannot be assigned, and readonly statics are left as they are, so only
			// plain static fields are captured.
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) found.Add((f, f.GetValue(null)));
		}
		return found;
	}

	protected GameTest()
	{
		// Reset comes before the restore, so statics changed while clearing the engine still end
		// up with their launch values.
		Host.Reset();
		foreach ((FieldInfo field, object value) in statics) field.SetValue(null, value);
		// The list order gives the build indices used by Scene: 0 Splash, 1 MainMenu, 2
		// CharacterSelection, 3 CheckUp and so on.
		Host.Scenes("Splash", "MainMenu", "CharacterSelection", "CheckUp", "UltraSoundHa", "LabourRoom", "OperationTherater",
			"Spinal_Injection_scene", "Surgery_Scene", "BabyCleaning", "CMainScene", "SceneSelection");
	}

	/// <summary>Loads a scene now and builds a camera and make's objects into it.</summary>
	protected static void Scene(int buildIndex, Action make = null)
	{
		Host.Start(buildIndex);
		// The camera is built before make, so scripts in make can rely on Camera.main.
		Host.Build(() =>
		{
			Obj("Main Camera").AddComponent<Camera>();
			make?.Invoke();
		});
	}

	/// <summary>Builds these objects whenever the named scene loads.</summary>
	protected static void OnLoad(string scene, Action make)
	{
		// The handler stays subscribed, so it also runs on each later load of that scene in the
		// test.
		SceneManager.sceneLoaded += (s, mode) =>
		{
			if (s.name == scene) make();
		};
	}

	protected static T Add<T>(string name, float x = 0, float y = 0, GameObject parent = null) where T : Component
	{
		return Obj(name, x, y, parent).AddComponent<T>();
	}

	/// <summary>A SoundManager with an AudioSource for every SoundName.</summary>
	protected static SoundManager Sounds()
	{
		GameObject g = Obj("SoundManager");
		List<SoundClass> sounds = new List<SoundClass>();
		// One AudioSource per SoundName value, each paired with its id, is then given to the
		// manager's "Sounds" member by name.
		foreach (SoundName id in Enum.GetValues(typeof(SoundName)))
			sounds.Add(new SoundClass { id = id, soundClip = g.AddComponent<AudioSource>() });
		SoundManager manager = g.AddComponent<SoundManager>();
		Host.Set(manager, "Sounds", sounds);
		return manager;
	}

	/// <summary>
	/// This reads through ProjectManager.MFX, so it needs a scene built with Sounds() and at least
	/// one frame run.
	/// </summary>
	protected static bool Playing(SoundName id) { return ProjectManager.MFX.GetSound(id).isPlaying; }

	/// <summary>The mother's face, with a lip sprite for every LipAnim.</summary>
	protected static MomyAnimationController Mom()
	{
		MomyAnimationController mom = Add<MomyAnimationController>("Mom");
		mom.lipExpression = Obj("lips", 0, 0, mom.gameObject);
		mom.lipExpression.AddComponent<SpriteRenderer>();
		mom.lips = Array.ConvertAll(Enum.GetNames(typeof(LipAnim)), Blank);
		return mom;
	}

	/// <summary>particles_script with a ParticleSystem for each Particle_name.</summary>
	protected static ParticleSystem[] Particles()
	{
		GameObject g = Obj("Particles");
		ParticleSystem[] all = { Add<ParticleSystem>("Ending_celebrations", 0, 0, g), Add<ParticleSystem>("Task_Complition", 0, 0, g) };
		g.AddComponent<particles_script>().particles = all;
		return all;
	}

	/// <summary>The persistent "WatchVideoHandler" with its panels and watch-or-buy dialog.</summary>
	protected static GameObject VideoHandler()
	{
		GameObject handler = Obj("WatchVideoHandler");
		handler.AddComponent<InitializeVungle>();
		handler.AddComponent<ShowVungle>();
		// Index 0 must be NoAdsPanel and index 1 NoInternetPanel; Store opens panels[0] by
		// position.
		handler.AddComponent<WatchVieo>().panels = new[] { Obj("NoAdsPanel", 0, 0, handler, false), Obj("NoInternetPanel", 0, 0, handler, false) };
		// The dialog starts inactive. Its watch button sends WatchVideoCaller to itself when
		// tapped.
		GameObject dialog = Obj("WatchVideoOrBuy", 0, 20, handler, false);
		GameObject watch = Obj("watch video button", 5, 20, dialog);
		watch.AddComponent<BoxCollider>();
		watch.AddComponent<tk2dButton>().messageName = "WatchVideoCaller";
		return handler;
	}

	protected static void Loaded(string scene) { Assert.Equal(scene, Application.loadedLevelName); }
}
