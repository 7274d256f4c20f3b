/*
 * Covers the scene-2 selection screens and what scene 3 shows from them. MomSelection and
 * BabySelection switch between the mom, baby and stage panels and store the choices.
 * CheckisFromGamePlay picks the panel shown when returning from a stage, and the scene-3 pickers
 * activate the stored mom, baby, character and item. The DialogHandler tests press the back key
 * with Host.KeyUp plus one Frame, then check the open dialog, the disabled buttons and the URL in
 * Host.OpenedUrl. Static ProjectManager fields carry state between scenes, so tests set them
 * before Scene and check that components reset them.
 */
using EngineHost;
using static EngineHost.Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Mom, baby and stage selection, and the dialogs.</summary>
public class SelectionTests : GameTest
{
	/// <summary>
	/// Creates count objects named name0, name1 and so on at the origin with no parent. They are
	/// inactive unless active is true, so a test can see which index a component switched on.
	/// </summary>
	static GameObject[] Objects(string name, int count, bool active = false)
	{
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++) all[i] = Obj(name + i, 0, 0, null, active);
		return all;
	}

	[Fact]
	public void ChosenMomAndBabyOpenTheStagePanelAndShowInTheStage()
	{
		GameObject moms = null, babies = null, stages = null;
		Scene(2, () =>
		{
			Add<PanelTEst>("PanelTEst");
			moms = Obj("MomSelection");
			babies = Obj("BabySelection", 0, 0, null, false);
			stages = Obj("SceneSelection", 0, 0, null, false);
			MomSelection mom = moms.AddComponent<MomSelection>();
			mom.momSelection = moms;
			mom.babySelection = babies;
			mom.sceneSelection = stages;
			BabySelection baby = babies.AddComponent<BabySelection>();
			baby.msg = "boy";
			baby.BabyObject = babies;
			baby.MomSelection = moms;
			baby.SelectionScene = stages;
		});
		Host.Frame();
		// momSelected(3) opens the baby panel and marks the panel as having an active child. In
		// scene 3 the mom object and mom face are later expected at index 2.
		moms.GetComponent<MomSelection>().momSelected(3);
		Assert.True(PanelTEst.instance.isChildActive);
		Assert.True(babies.activeSelf && !moms.activeSelf && !stages.activeSelf);
		babies.GetComponent<BabySelection>().BabySelected();
		Assert.Equal("boy", PlayerPrefs.GetString("baby"));
		Assert.True(stages.activeSelf && !babies.activeSelf);

		GameObject[] shownMoms = null, shownBabies = null;
		// Four distinct sprites let Assert.Same tell which index MomSpriteChanger picked.
		Sprite[] faces = { Blank("asian"), Blank("black"), Blank("chinese"), Blank("english") };
		SpriteRenderer face = null;
		Scene(3, () =>
		{
			shownMoms = Objects("mom", 4);
			Add<MomSelector>("MomSelector").momArray = shownMoms;
			shownBabies = Objects("baby", 4);
			Add<BABYSpriteChanger>("Babies").BabyChanger = shownBabies;
			face = Add<SpriteRenderer>("Mom");
			face.gameObject.AddComponent<MomSpriteChanger>().MomSprites = faces;
		});
		Host.Frame();
		Assert.True(shownMoms[2].activeSelf && shownBabies[2].activeSelf);
		Assert.False(shownMoms[0].activeSelf || shownBabies[3].activeSelf);
		Assert.Same(faces[2], face.sprite);
	}

	/// <summary>
	/// With isFromGamePlay set, only the stage panel shows; without it, only the mom panel shows.
	/// The baby panel is hidden in both cases, and the flag is cleared afterwards in both cases.
	/// </summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ComingBackFromAStageOpensTheStagePanel(bool fromStage)
	{
		ProjectManager.isFromGamePlay = fromStage;
		GameObject[] panels = null;
		Scene(2, () =>
		{
			panels = Objects("panel", 3, true);
			CheckisFromGamePlay check = Add<CheckisFromGamePlay>("Check");
			check.MomSelection = panels[0];
			check.BabySelection = panels[1];
			check.SceneSelection = panels[2];
		});
		Host.Frame();
		Assert.Equal(!fromStage, panels[0].activeSelf);
		Assert.False(panels[1].activeSelf);
		Assert.Equal(fromStage, panels[2].activeSelf);
		Assert.False(ProjectManager.isFromGamePlay);
	}

	[Fact]
	public void CharacterAndItemPickersShowTheStoredChoice()
	{
		// AsfKey heart and characterIndex 2 are read at start. Character 2 is expected active, and
		// the item and plate for heart are expected at index 1, with the others off.
		PlayerPrefs.SetString("AsfKey", "heart");
		ProjectManager.characterIndex = 2;
		GameObject[] characters = null, items = null, plates = null;
		ParticleSystem[] particles = null;
		CharacterSelection selection = null;
		Scene(2, () =>
		{
			particles = Particles();
			characters = Objects("character", 3, true);
			Add<WhichCharacter>("WhichCharacter").setOfCharacters = characters;
			items = Objects("item", 3, true);
			plates = Objects("plate", 3);
			WhichItem which = Add<WhichItem>("WhichItem");
			which.items = items;
			which.plates = plates;
			selection = Add<CharacterSelection>("Selection");
			selection.gameObject.AddComponent<Animator>();
		});
		Host.Frame();
		Assert.True(characters[2].activeSelf && !characters[1].activeSelf);
		Assert.True(items[1].activeSelf && plates[1].activeSelf);
		Assert.False(items[0].activeSelf || plates[2].activeSelf);
		// Selected(0) stores 0 in characterIndex and plays the first particle. After StopAnim, the
		// Animator is gone by the next frame.
		selection.Selected(0);
		Assert.Equal(0, ProjectManager.characterIndex);
		Assert.True(particles[0].isPlaying);
		selection.StopAnim();
		Host.Frame();
		Assert.Null(selection.GetComponent<Animator>());
	}

	/// <summary>
	/// Creates a DialogHandler whose three dialogs start inactive. The given object is the only
	/// button disabled while a dialog is open.
	/// </summary>
	static DialogHandler Dialogs(GameObject button)
	{
		DialogHandler dialogs = Add<DialogHandler>("DialogController");
		dialogs.ExitDialog = Obj("ExitDialog", 0, 0, null, false);
		dialogs.RateUsDialog = Obj("RateUsDialog", 0, 0, null, false);
		dialogs.adFreeDialog = Obj("adFreeDialog", 0, 0, null, false);
		dialogs.ButtonsToDeactivate = new[] { button };
		return dialogs;
	}

	[Fact]
	public void BackKeyAsksForARatingOnceThenOffersExit()
	{
		// GetLink is offline here, so no downloaded config affects the dialogs. The first Escape
		// opens the rate-us dialog and disables Play. GoToPlayStore opens the market URL, then
		// closes the dialog and enables Play again. A second GoToPlayStore, sent after another URL
		// was opened, leaves OpenedUrl at elsewhere, so the store is opened only once.
		Host.Internet = NetworkReachability.NotReachable;
		DialogHandler dialogs = null;
		BoxCollider play = null;
		Scene(1, () =>
		{
			Add<GetLink>("GetLink");
			play = Add<BoxCollider>("Play");
			dialogs = Dialogs(play.gameObject);
		});
		Host.Frame();
		Host.KeyUp(KeyCode.Escape);
		Host.Frame();
		Assert.True(dialogs.RateUsDialog.activeSelf);
		Assert.False(play.enabled);
		dialogs.SendMessage("GoToPlayStore");
		Assert.Equal("market://details?id=com.example.game", Host.OpenedUrl);
		Assert.False(dialogs.RateUsDialog.activeSelf);
		Assert.True(play.enabled);
		Application.OpenURL("elsewhere");
		dialogs.SendMessage("GoToPlayStore");
		Assert.Equal("elsewhere", Host.OpenedUrl);

		// Once the rating step is done, the next Escape opens the exit dialog instead of the
		// rating dialog.
		Host.KeyUp(KeyCode.Escape);
		Host.Frame();
		Assert.True(dialogs.ExitDialog.activeSelf && !dialogs.RateUsDialog.activeSelf);
		dialogs.SendMessage("ExitApplication");
		Assert.True(Host.Quitted);
		// ShowAdFreeDialog closes the exit dialog while opening its own. CloseDialog then hides it
		// and leaves Play enabled.
		dialogs.ShowAdFreeDialog();
		Assert.True(dialogs.adFreeDialog.activeSelf && !dialogs.ExitDialog.activeSelf);
		dialogs.SendMessage("CloseDialog");
		Assert.False(dialogs.adFreeDialog.activeSelf);
		Assert.True(play.enabled);
		dialogs.PrivacyPolicy();
		Assert.Equal("https://studio.example/notes/game-privacy-policy/", Host.OpenedUrl);
	}

	/// <summary>
	/// In scene 2 the back key opens neither dialog.
	/// </summary>
	[Fact]
	public void BackKeyOutsideTheMainMenuOpensNothing()
	{
		DialogHandler dialogs = null;
		Scene(2, () => dialogs = Dialogs(Add<BoxCollider>("Play").gameObject));
		Host.KeyUp(KeyCode.Escape);
		Host.Frame();
		Assert.False(dialogs.RateUsDialog.activeSelf || dialogs.ExitDialog.activeSelf);
	}

	[Fact]
	public void AdFreeMenuRemovesTheAdObjects()
	{
		// With RemoveAds 1, after one frame the AdMob banner is off and none of the listed objects
		// can be found by name.
		PlayerPrefs.SetInt("RemoveAds", 1);
		string[] adObjects = { "ad-free", "Canvas Potrait", "Check Links", "Banner1", "Banner6" };
		GoogleMobileAdsDemoScript admob = null;
		Scene(1, () =>
		{
			admob = Add<GoogleMobileAdsDemoScript>("AdMob");
			admob.bannerShown = true;
			foreach (string name in adObjects) Obj(name);
			Dialogs(Add<BoxCollider>("Play").gameObject);
		});
		Host.Frame();
		Assert.False(admob.bannerShown);
		foreach (string name in adObjects) Assert.Null(GameObject.Find(name));
	}

	/// <summary>
	/// Activating the panel disables the back object's tk2dButton and BoxCollider, and also the two
	/// other tk2dButtons. Deactivating the panel restores all of them, so the blocking follows the
	/// panel's enable and disable.
	/// </summary>
	[Fact]
	public void BackPanelAndUnlockPopUpHoldTheButtonsBehind()
	{
		GameObject back = null, panel = null;
		tk2dButton[] others = null;
		Locker locker = null;
		Button stage = null;
		ScrollRect scroll = null;
		Scene(2, () =>
		{
			back = Obj("back");
			back.AddComponent<BoxCollider>();
			back.AddComponent<tk2dButton>();
			others = new[] { Add<tk2dButton>("chosni icon"), Add<tk2dButton>("toys basket") };
			panel = Obj("panel", 0, 0, null, false);
			panel.AddComponent<BackButton>().backButton = back;
			stage = Add<Button>("LabourRoom");
			scroll = Add<ScrollRect>("scroller");
			locker = Add<Locker>("lock", 0, 0, stage.gameObject);
			locker.lockID = LockID.labour_room;
			locker.scroller = scroll.gameObject;
			locker.unlockPopUp = Obj("unlock", 0, 0, null, false);
		});
		Host.Frame();
		panel.SetActive(true);
		Assert.False(back.GetComponent<tk2dButton>().enabled || back.GetComponent<BoxCollider>().enabled);
		Assert.False(others[0].enabled || others[1].enabled);
		panel.SetActive(false);
		Assert.True(back.GetComponent<tk2dButton>().enabled && back.GetComponent<BoxCollider>().enabled);
		Assert.True(others[0].enabled && others[1].enabled);

		// The locked stage button starts disabled. Opening the unlock pop-up disables the scroller
		// behind it, and closing the pop-up enables the scroller again.
		Assert.False(stage.enabled);
		locker.UnlockDialogueBox();
		Assert.True(locker.unlockPopUp.activeSelf);
		Assert.False(scroll.enabled);
		locker.CloseUnlockDialogueBox();
		Assert.False(locker.unlockPopUp.activeSelf);
		Assert.True(scroll.enabled);
	}
}
