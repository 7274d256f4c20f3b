/*
 * Checks how stage progress is recorded and how scenes change. SceneLoader writes None to the next
 * stage's lock key when a stage is left, and counts completions. Locker and MoveToScene open stage
 * buttons from those prefs, and SS sends gated stages through the CMainScene mini-game while ads
 * are on. MiniGame, SceneEnded_Asf, CompletionParticle and CheckAndGo lead back to selection after
 * their delays. Loads are checked with Loaded(name), and time runs are split, such as 0.9 s then
 * 0.2 s, to check both sides of each delay. Progress lives in PlayerPrefs and in static
 * ProjectManager and DProjectManager fields, which tests set before building a scene.
 */
using EngineHost;
using static EngineHost.Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Stage locks, stage loading, the mini-game gate and the stage's end.</summary>
public class StageTests : GameTest
{
	/// <summary>
	/// Each stage index from 3 to 8 is paired with the lock key of the following stage. Loading
	/// CharacterSelection from that stage writes None to the key and marks the return as coming
	/// from gameplay.
	/// </summary>
	[Theory]
	[InlineData(3, "ultrasound")]
	[InlineData(4, "labour_room")]
	[InlineData(5, "operation_thaeter")]
	[InlineData(6, "spinal_injection")]
	[InlineData(7, "surgery")]
	[InlineData(8, "baby_cleaning")]
	public void LeavingAStageUnlocksTheNext(int stage, string nextLock)
	{
		Scene(stage);
		SceneLoader.LoadScene("CharacterSelection");
		Assert.Equal("None", PlayerPrefs.GetString(nextLock));
		Assert.True(ProjectManager.isFromGamePlay);
	}

	/// <summary>
	/// With BackButton true, the first exit leaves ultrasound empty, and the second exit unlocks
	/// it. The flag therefore holds back only one unlock and is used up by that exit.
	/// </summary>
	[Fact]
	public void ABackPressLeavesTheNextStageLockedOnce()
	{
		Scene(3);
		ProjectManager.BackButton = true;
		SceneLoader.LoadScene("CharacterSelection");
		Assert.Equal("", PlayerPrefs.GetString("ultrasound"));
		SceneLoader.LoadScene("CharacterSelection");
		Assert.Equal("None", PlayerPrefs.GetString("ultrasound"));
	}

	/// <summary>
	/// The three cases are locked, unlocked by its key, and unlocked by RemoveAds. When open, the
	/// button and the video icon are on and the Locker itself is destroyed, which is why its
	/// reference compares equal to null.
	/// </summary>
	[Theory]
	[InlineData(false, false)]
	[InlineData(true, false)]
	[InlineData(false, true)]
	public void LockerOpensItsButtonOnlyWhenUnlockedOrAdFree(bool unlocked, bool adFree)
	{
		if (unlocked) PlayerPrefs.SetString("labour_room", "None");
		if (adFree) PlayerPrefs.SetInt("RemoveAds", 1);
		Button button = null;
		GameObject icon = null;
		Locker locker = null;
		Scene(2, () =>
		{
			button = Add<Button>("LabourRoom");
			icon = Obj("video icon", 0, 0, null, false);
			locker = Add<Locker>("lock", 0, 0, button.gameObject);
			locker.lockID = LockID.labour_room;
			locker.hasVideo = true;
			locker.videoIcon = icon;
		});
		Host.Frame();
		bool open = unlocked || adFree;
		Assert.Equal(open, button.enabled);
		Assert.Equal(open, icon.activeSelf);
		Assert.Equal(open, locker == null);
	}

	/// <summary>
	/// Completing stage 3 twice and stage 4 once gives a count of 2, so a repeat completion of the
	/// same stage is not counted.
	/// </summary>
	[Fact]
	public void CompletionsCountOncePerStage()
	{
		Scene(3);
		SceneLoader.SceneCompletedUpdateSelectionScene();
		SceneLoader.SceneCompletedUpdateSelectionScene();
		Scene(4);
		SceneLoader.SceneCompletedUpdateSelectionScene();
		Assert.Equal(2, PlayerPrefs.GetInt("NumberOfUnlockScenes"));
	}

	/// <summary>
	/// opened + 1 is the highest open button index. With two completions and ads on, buttons 2 and
	/// 3 open; with RemoveAds 1, all of buttons 2 to 8 open. An open button has its collider
	/// enabled, its messageName set to MoveToSceneFunc and one of its two children left.
	/// </summary>
	[Theory]
	[InlineData(0, 2)]
	[InlineData(1, 7)]
	public void MoveToSceneOpensAStageButtonPerCompletion(int removeAds, int opened)
	{
		PlayerPrefs.SetInt("RemoveAds", removeAds);
		PlayerPrefs.SetInt("NumberOfUnlockScenes", 2);
		GameObject[] buttons = new GameObject[9];
		Scene(2, () =>
		{
			for (int a = 1; a <= 8; a++)
			{
				buttons[a] = Obj("Scene_" + a);
				buttons[a].AddComponent<BoxCollider>().enabled = false;
				buttons[a].AddComponent<tk2dButton>();
				Obj("icon", 0, 0, buttons[a]);
				Obj("lock", 0, 0, buttons[a]);
			}
			Add<MoveToScene>("MoveToScene");
		});
		Host.Frame();
		for (int a = 2; a <= 8; a++)
		{
			bool open = a <= opened + 1;
			Assert.Equal(open, buttons[a].GetComponent<BoxCollider>().enabled);
			Assert.Equal(open ? "MoveToSceneFunc" : "", buttons[a].GetComponent<tk2dButton>().messageName);
			Assert.Equal(open ? 1 : 2, buttons[a].transform.childCount);
		}
	}

	/// <summary>
	/// Surgery_Scene with ads on goes through CMainScene and leaves its own name in
	/// DProjectManager.loadSceneName. With RemoveAds 1, or for LabourRoom, the stage loads directly
	/// and loadSceneName stays null.
	/// </summary>
	[Theory]
	[InlineData("Surgery_Scene", 0, "CMainScene")]
	[InlineData("Surgery_Scene", 1, "Surgery_Scene")]
	[InlineData("LabourRoom", 0, "LabourRoom")]
	public void SSSendsGatedStagesThroughTheMiniGameWhileAdsAreOn(string stage, int removeAds, string loaded)
	{
		PlayerPrefs.SetInt("RemoveAds", removeAds);
		SS selection = null;
		Scene(2, () =>
		{
			selection = Add<SS>("SceneSelection");
			selection.loadingScenePanel = Obj("loading", 0, 0, null, false);
		});
		Host.Frame();
		selection.LoadScene(stage);
		Assert.True(selection.loadingScenePanel.activeSelf);
		bool gated = loaded == "CMainScene";
		// At 0.4 s a gated stage is expected at CMainScene and a direct one at CharacterSelection.
		// By 0.6 s each is expected at its final scene.
		Host.Run(0.4f);
		Loaded(gated ? "CMainScene" : "CharacterSelection");
		Host.Run(0.2f);
		Loaded(loaded);
		Assert.Equal(gated ? stage : null, DProjectManager.loadSceneName);
	}

	/// <summary>
	/// Home is expected to load MainMenu after one frame.
	/// </summary>
	[Fact]
	public void HomeSelectionAndDelayedLoadersGoToTheirScenes()
	{
		SS selection = null;
		Scene(3, () => selection = Add<SS>("SceneSelection"));
		selection.Home();
		Host.Frame();
		Loaded("MainMenu");

		Scene(3, () =>
		{
			WaitAndChangeLevel wait = Add<WaitAndChangeLevel>("Wait");
			wait.changeOnStart = true;
			wait.levelnumber = 4;
			wait.loadAfterTime = 1;
		});
		// With loadAfterTime 1, CheckUp is still loaded at 0.9 s, and UltraSoundHa is loaded by
		// 1.1 s.
		Host.Run(0.9f);
		Loaded("CheckUp");
		Host.Run(0.2f);
		Loaded("UltraSoundHa");

		Scene(1, () => Add<GoToSelection>("GoToSelection"));
		GameObject.Find("GoToSelection").SendMessage("GoToSelectionScene");
		Host.Frame();
		Loaded("CharacterSelection");

		// LoadLevel stores the passed number as MomSelected and then loads CheckUp.
		SelectionScene moms = null;
		Scene(2, () => moms = Add<SelectionScene>("SelectionScene"));
		moms.LoadLevel(4);
		Host.Frame();
		Assert.Equal(4, PlayerPrefs.GetInt("MomSelected"));
		Loaded("CheckUp");

		// With delayBeforeSceneLoad 1 next to SceneEnded_Asf, scene 4 is still loaded at 2.9 s.
		// CharacterSelection is loaded by 3.1 s, and labour_room is unlocked on the way out.
		Scene(4, () =>
		{
			GameObject end = Obj("End");
			end.AddComponent<SceneEnded_Asf>();
			end.AddComponent<LevelToLoad>().delayBeforeSceneLoad = 1;
		});
		Host.Run(2.9f);
		Loaded("UltraSoundHa");
		Host.Run(0.2f);
		Loaded("CharacterSelection");
		Assert.Equal("None", PlayerPrefs.GetString("labour_room"));
	}

	/// <summary>
	/// Builds the scene-10 MiniGame with lastScene BabyCleaning. The play dialog and play button
	/// start active, while the replay dialog, score panel and replay-count panel start inactive.
	/// Three disabled images named 1 to 3 sit under the count panel.
	/// </summary>
	static MiniGame Gate()
	{
		MiniGame game = null;
		Scene(10, () =>
		{
			game = Add<MiniGame>("MiniGame");
			game.lastScene = "BabyCleaning";
			game.miniGame = Obj("mini game", 0, 0, null, false);
			game.miniGameTapOddOne = Obj("tap odd one", 0, 0, null, false);
			game.gamePlayDialog = Obj("play dialog");
			game.gameReplayDialog = Obj("replay dialog", 0, 0, null, false);
			game.score300 = Obj("score 300", 0, 0, null, false);
			game.playGame = Obj("play game");
			game.replayText = Obj("replay text");
			game.replayTextTimes = Obj("replay times", 0, 0, null, false);
			for (int i = 1; i <= 3; i++) Add<Image>("" + i, 0, 0, game.replayTextTimes).enabled = false;
		});
		return game;
	}

	[Fact]
	public void MiniGameShowsTheTargetThenCountsVideosDownToTheStage()
	{
		// On start the static Cscore and gameOver are reset and the game registers itself as
		// DProjectManager.miniGame. The score target is shown instead of the play button, and
		// replayTextCount starts at 1.
		DProjectManager.loadSceneName = "BabyCleaning";
		CCAppController.Cscore = 50;
		CCAppController.gameOver = true;
		MiniGame game = Gate();
		Host.Frame();
		Assert.Equal(0, CCAppController.Cscore);
		Assert.False(CCAppController.gameOver);
		Assert.Same(game, DProjectManager.miniGame);
		Assert.True(game.score300.activeSelf && !game.playGame.activeSelf);
		Assert.Equal(1, MiniGame.replayTextCount);
		game.StartMiniGame();
		Assert.True(game.miniGame.activeSelf && !game.gamePlayDialog.activeSelf);

		// With three videos owed, Replay shows the count panel with image 3. Each VideoWatched
		// makes the current image unfindable and enables the next lower one. The third call writes
		// 1 under the BabyCleaning key, and BabyCleaning loads on the next frame.
		MiniGame.replayTextCount = 3;
		game.Replay();
		Assert.True(game.gameReplayDialog.activeSelf && !game.miniGame.activeSelf);
		Assert.True(game.replayTextTimes.activeSelf && !game.replayText.activeSelf);
		Assert.True(GameObject.Find("3").GetComponent<Image>().enabled);
		game.VideoWatched();
		Assert.Null(GameObject.Find("3"));
		Assert.True(GameObject.Find("2").GetComponent<Image>().enabled);
		game.VideoWatched();
		Assert.True(GameObject.Find("1").GetComponent<Image>().enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("BabyCleaning"));
		game.VideoWatched();
		Assert.Equal(1, PlayerPrefs.GetInt("BabyCleaning"));
		Host.Frame();
		Loaded("BabyCleaning");
	}

	/// <summary>
	/// isReplay set before the scene opens the replay dialog at once, and the flag is cleared.
	/// SceneSelection then returns to CharacterSelection. With RemoveAds 1, the gate loads
	/// BabyCleaning within two frames with nothing played.
	/// </summary>
	[Fact]
	public void MiniGameReplaysAfterAGameAndStepsAsideWhenAdFree()
	{
		DProjectManager.isReplay = true;
		DProjectManager.loadSceneName = "BabyCleaning";
		MiniGame game = Gate();
		Host.Frame();
		Assert.False(DProjectManager.isReplay);
		Assert.True(game.gameReplayDialog.activeSelf);
		game.SceneSelection();
		Host.Frame();
		Loaded("CharacterSelection");

		PlayerPrefs.SetInt("RemoveAds", 1);
		Gate();
		Host.Frame();
		Host.Frame();
		Loaded("BabyCleaning");
	}

	/// <summary>
	/// SceneEnd stores playerPrefsvalue as sceneIndex, plays the first particle and sets
	/// isFromGamePlay. CheckUp is still loaded at 1.9 s and CharacterSelection by 2.1 s, with
	/// ultrasound unlocked.
	/// </summary>
	[Fact]
	public void StageEndCelebratesAndReturnsToTheStagePanel()
	{
		ParticleSystem[] particles = null;
		SceneEnded_Asf end = null;
		Scene(3, () =>
		{
			particles = Particles();
			end = Add<SceneEnded_Asf>("End");
			end.playerPrefsvalue = 4;
		});
		Host.Frame();
		end.SceneEnd();
		Assert.Equal(4, PlayerPrefs.GetInt("sceneIndex"));
		Assert.True(particles[0].isPlaying);
		Assert.True(ProjectManager.isFromGamePlay);
		Host.Run(1.9f);
		Loaded("CheckUp");
		Host.Run(0.2f);
		Loaded("CharacterSelection");
		Assert.Equal("None", PlayerPrefs.GetString("ultrasound"));
	}

	/// <summary>
	/// With backButtonCall set, SceneEnd stops the ecg sound and leaves within 0.15 s, and the next
	/// stage stays locked.
	/// </summary>
	[Fact]
	public void BackButtonEndLeavesAtOnceSilentAndLocked()
	{
		SceneEnded_Asf end = null;
		Scene(3, () =>
		{
			Sounds().Play(SoundName.ecg);
			end = Add<SceneEnded_Asf>("Back");
			end.backButtonCall = true;
		});
		Host.Frame();
		end.SceneEnd();
		Assert.False(Playing(SoundName.ecg));
		Host.Run(0.15f);
		Loaded("CharacterSelection");
		Assert.Equal("", PlayerPrefs.GetString("ultrasound"));
	}

	/// <summary>
	/// PlayParticleAtPos moves the object to the given point (y 2), plays its child stars, shows
	/// treatmentCompleted and counts one completion. isFromGamePlay is set by 0.6 s and
	/// CharacterSelection is loaded by 3.6 s. The CompletionParticle object is still found after
	/// the load.
	/// </summary>
	[Fact]
	public void CompletionParticleCountsTheStageAndGoesBackToSelection()
	{
		CompletionParticle completion = null;
		ParticleSystem stars = null;
		Scene(3, () =>
		{
			completion = Add<CompletionParticle>("CompletionParticle");
			stars = Add<ParticleSystem>("stars", 0, 0, completion.gameObject);
			completion.treatmentCompleted = Obj("treatment completed", 0, 0, null, false);
		});
		Host.Frame();
		Assert.Same(completion, ProjectManager.complParticle);
		completion.PlayParticleAtPos(new Vector2(1, 2));
		Assert.True(stars.isPlaying);
		Assert.Equal(2, completion.transform.position.y);
		Assert.True(completion.treatmentCompleted.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("NumberOfUnlockScenes"));
		Host.Run(0.6f);
		Assert.True(ProjectManager.isFromGamePlay);
		Host.Run(3);
		Loaded("CharacterSelection");
		Assert.NotNull(GameObject.Find("CompletionParticle"));
	}

	/// <summary>
	/// CheckAndGo does nothing while its sprite is disabled: after 1 s no particle plays. Once the
	/// sprite is enabled, the particle is playing by 2.9 s, and SceneSelection is loaded by 3.1 s.
	/// </summary>
	[Fact]
	public void CheckAndGoLoadsItsSceneOnceItsSpriteShows()
	{
		ParticleSystem[] particles = null;
		SpriteRenderer sprite = null;
		Scene(3, () =>
		{
			particles = Particles();
			sprite = Add<SpriteRenderer>("Go");
			sprite.enabled = false;
			sprite.gameObject.AddComponent<CheckAndGo>();
		});
		Host.Run(1);
		Assert.False(particles[0].isPlaying);
		sprite.enabled = true;
		Host.Run(2.9f);
		Loaded("CheckUp");
		Assert.True(particles[0].isPlaying);
		Host.Run(0.2f);
		Loaded("SceneSelection");
	}
}
