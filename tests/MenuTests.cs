/*
 * Tests of the splash screen, the main menu's buttons and links, and sound control. Each builds a
 * scene through GameTest's helpers, usually with Sounds() so that ProjectManager.MFX exists. It
 * advances time with Host.Frame and Host.Run and checks the loaded scene, surviving objects,
 * PlayerPrefs, the URL opened and which sounds are playing. IsSoundOn is inverted: a stored 1
 * means muted.
 */
using EngineHost;
using static EngineHost.Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Start-up, main menu and sound.</summary>
public class MenuTests : GameTest
{
	[Fact]
	public void SplashLoadsTheMainMenuAndKeepsThePersistentServices()
	{
		PlayerPrefs.SetInt("RemoveAds", 1);
		Host.Internet = NetworkReachability.NotReachable;
		Scene(0, () =>
		{
			LoadMainMenuAfterTime splash = Add<LoadMainMenuAfterTime>("Splash");
			splash.nameOfSceneToLoad = "MainMenu";
			splash.afterTime = 2;
			splash.clearPref = true;
			Sounds();
			Add<GetLink>("GetLink");
			Add<InAppBtn>("OpenIAB");
			VideoHandler();
			Add<CompletionParticle>("CompletionParticle");
			Add<DontDestroyOnLoad>("AdMob");
		});
		// At 1.9 s the splash, set to wait 2 s, has not loaded MainMenu. Its clearPref option has
		// already wiped the stored RemoveAds. At 2.1 s MainMenu is loaded and only the splash
		// object is gone.
		Host.Run(1.9f);
		Loaded("Splash");
		Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
		Host.Run(0.2f);
		Loaded("MainMenu");
		Assert.Null(GameObject.Find("Splash"));
		foreach (string service in new[] { "SoundManager", "GetLink", "OpenIAB", "WatchVideoHandler", "CompletionParticle", "AdMob" })
			Assert.NotNull(GameObject.Find(service));
		Assert.True(ProjectManager.MFX);
		Assert.True(WatchVieo._instance);
	}

	[Fact]
	public void ASecondDontDestroyOnLoadCopyIsDropped()
	{
		// The copy built in MainMenu by OnLoad meets the one carried over from Splash. After two
		// frames only one DontDestroyOnLoad is expected, the extra one having been destroyed at
		// the end of a frame.
		OnLoad("MainMenu", () => Add<DontDestroyOnLoad>("AdMob"));
		Scene(0, () => Add<DontDestroyOnLoad>("AdMob"));
		SceneManager.LoadScene(1);
		Host.Frame();
		Host.Frame();
		Assert.Single(Object.FindObjectsOfType(typeof(DontDestroyOnLoad)));
	}

	[Fact]
	public void PlayStoresTheSceneIndexAndOpensCharacterSelection()
	{
		PlayerPrefs.SetInt("sceneIndex", 5);
		Scene(1, () =>
		{
			Sounds();
			GameObject menu = Obj("Menu");
			menu.AddComponent<MainMenuButtons>();
			GameObject play = Obj("Play", 0, -2);
			play.AddComponent<BoxCollider>();
			tk2dButton button = play.AddComponent<tk2dButton>();
			button.targetObject = menu;
			button.messageName = "Play";
		});
		Host.Frame();
		// The tap at (0, -2) hits the Play button, which sends "Play" to the menu object.
		Host.Tap(new Vector2(0, -2));
		Assert.Equal(0, PlayerPrefs.GetInt("sceneIndex"));
		Assert.True(Playing(SoundName.buttonpress));
		Loaded("CharacterSelection");
	}

	[Fact]
	public void MenuLinksTheLogoSoundAndTheAdFreeMenu()
	{
		PlayerPrefs.SetInt("RemoveAds", 1);
		MainMenuButtons menu = null;
		GameObject hundred = null;
		Scene(1, () =>
		{
			Sounds();
			hundred = Obj("hundred videos");
			menu = Add<MainMenuButtons>("Menu");
			menu.hundredVideos = hundred;
		});
		Host.Frame();
		// A plain == is used because a destroyed object compares equal to null: the menu is
		// expected to destroy the hundred-videos offer when ads are removed.
		Assert.True(hundred == null);
		menu.PrivacyPolicy();
		Assert.Equal("https://privacy.example/game-privacy-policy/", Host.OpenedUrl);
		menu.SendMessage("GoingToStore");
		Assert.Equal("market://details?id=com.example.game", Host.OpenedUrl);
		ProjectManager.MFX.Stop(SoundName.buttonpress);
		// The logo sound is expected to start between 1.9 s and 2.1 s of run time. After it is
		// stopped, it starts again between a further 6.8 s and 7.0 s, so it repeats on a timer
		// rather than once.
		Host.Run(1.9f);
		Assert.False(Playing(SoundName.logo));
		Host.Run(0.2f);
		Assert.True(Playing(SoundName.logo));
		ProjectManager.MFX.Stop(SoundName.logo);
		Host.Run(6.8f);
		Assert.False(Playing(SoundName.logo));
		Host.Run(0.2f);
		Assert.True(Playing(SoundName.logo));
	}

	static GenericSoundOnOff SoundButton(Sprite on, Sprite off)
	{
		GameObject button = Obj("sound-button");
		button.AddComponent<SpriteRenderer>();
		GenericSoundOnOff sound = button.AddComponent<GenericSoundOnOff>();
		// Index 0 is the "on" sprite and index 1 the "off" sprite; the test expects the off sprite
		// while muted.
		sound.OnOffSprites = new[] { on, off };
		return sound;
	}

	[Fact]
	public void SoundButtonMutesAndUnmutesTheScenesMusic()
	{
		Sprite on = Blank("on"), off = Blank("off");
		GenericSoundOnOff button = null;
		Scene(1, () =>
		{
			Sounds();
			Add<SoundPlayer>("SoundPlayer").soundToPlay = SoundName.logo;
			button = SoundButton(on, off);
		});
		Host.Frame();
		Assert.True(Playing(SoundName.logo));
		Assert.True(Playing(SoundName.mainmenu));
		// Muting sets the listener volume to 0 and stores IsSoundOn = 1, with the off sprite shown
		// and the music stopped. Unmuting reverses each of these.
		button.SoundOnOff();
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("IsSoundOn"));
		Assert.Same(off, button.GetComponent<SpriteRenderer>().sprite);
		Assert.False(Playing(SoundName.mainmenu) || Playing(SoundName.logo));
		button.SoundOnOff();
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("IsSoundOn"));
		Assert.Same(on, button.GetComponent<SpriteRenderer>().sprite);
		Assert.True(Playing(SoundName.mainmenu));
	}

	[Fact]
	public void MutedStagesStayQuietAndSoundManagerActsPerSound()
	{
		// A stored mute applies from the first frame, so neither the sound played while building
		// nor the scene's SoundPlayer sound is heard.
		PlayerPrefs.SetInt("IsSoundOn", 1);
		GenericSoundOnOff button = null;
		Scene(3, () =>
		{
			Sounds().Play(SoundName.ecg);
			Add<SoundPlayer>("SoundPlayer").soundToPlay = SoundName.breath;
			button = SoundButton(Blank("on"), Blank("off"));
		});
		Host.Frame();
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Playing(SoundName.ecg) || Playing(SoundName.breath));
		button.SoundOnOff();
		// In a stage scene, unmuting starts the gameplay music, not the main menu music.
		Assert.True(Playing(SoundName.gameplay));
		Assert.False(Playing(SoundName.mainmenu));

		SoundManager sounds = ProjectManager.MFX;
		sounds.Play(SoundName.spray, true);
		// StopExcept stops every other sound, gameplay included, and leaves the looping spray
		// playing.
		sounds.StopExcept(SoundName.spray);
		Assert.False(Playing(SoundName.gameplay));
		Assert.True(Playing(SoundName.spray) && sounds.GetSound(SoundName.spray).loop);
		sounds.Stop(SoundName.spray);
		// PlayInUpdate is expected to start the sound immediately, without waiting for a frame.
		sounds.PlayInUpdate(SoundName.spray);
		Assert.True(Playing(SoundName.spray));
	}
}
