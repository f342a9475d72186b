/*
 * Checks the menu scene through the Play helpers: each test loads fresh saved data, then sends
 * messages, clicks, presses and key commands, and asserts on which screens are active, what the
 * saved preferences hold, what is playing and the lines printed for purchases and links. Screens
 * switch by deactivating one object and activating another, so tests check active states on both
 * sides. Purchase tests set the stub's granted product before a click to decide whether it
 * succeeds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {
	/// <summary>
	/// The menu's background sound, which plays only on the main menu and only when music is on.
	/// </summary>
	static AudioSource ambient { get { return Play.Get<AudioSource> ("AmbientSound"); } }

	[Fact]
	public void SceneSwitcherShowsSavedCashAndRankAndSwitchesScreens () {
		// The cash and rank are saved before the menu loads, because the menu reads them when it
		// starts.
		Play.Fresh ();
		PlayerPrefs.SetInt ("totalcash", 500);
		PlayerPrefs.SetInt ("unlockedlevels", 3);
		Scenes.Menu ();
		Assert.True (Play.Active ("MainMenu"));
		Assert.False (Play.Active ("LevelSelection"));
		Assert.Equal ("500", Play.Get<TextMesh> ("text_total_cash").text);
		Assert.Equal ("3", Play.Get<TextMesh> ("text_total_rank").text);
		Assert.True (ambient.isPlaying);
		Play.Run ("send SceneSwitcher LoadLevelSelectionScene MainMenu");
		Assert.True (Play.Active ("LevelSelection"));
		Assert.False (Play.Active ("MainMenu"));
		// The ambient sound stops on level selection and starts again when the main menu returns.
		Assert.False (ambient.isPlaying);
		Play.Run ("send SceneSwitcher LoadWeaponSelectionScene LevelSelection");
		Assert.True (Play.Active ("WeaponSelection"));
		Assert.False (Play.Active ("LevelSelection"));
		Play.Run ("send SceneSwitcher LoadMainMenuScene WeaponSelection");
		Assert.True (Play.Active ("MainMenu"));
		Assert.True (ambient.isPlaying);
		// Starting gameplay hides the menu, and ShowLoading then shows the loading screen.
		Play.Run ("send SceneSwitcher LoadGamePlayScene MainMenu", "send SceneSwitcher ShowLoading 1");
		Assert.False (Play.Active ("MainMenu"));
		Assert.True (Play.Active ("Loading"));
	}

	[Fact]
	public void ActionOneOpensLevelSelectionAndMusicOffKeepsAmbientSilent () {
		Play.Fresh ();
		// Action 1 opens level selection instead of the main menu and is reset to 0, so a later
		// load starts from the main menu again.
		GameConstants.Action = 1;
		// A Music value of 1 means music is off, so the ambient sound stays silent even after
		// returning to the main menu.
		PlayerPrefs.SetInt ("Music", 1);
		Scenes.Menu ();
		Assert.True (Play.Active ("LevelSelection"));
		Assert.False (Play.Active ("MainMenu"));
		Assert.False (ambient.isPlaying);
		Assert.Equal (0, GameConstants.Action);
		Play.Run ("send SceneSwitcher LoadMainMenuScene LevelSelection");
		Assert.True (Play.Active ("MainMenu"));
		Assert.False (ambient.isPlaying);
	}

	[Fact]
	public void SettingsSaveMusicAndSoundAndSwapTheirImages () {
		Play.Fresh ();
		PlayerPrefs.SetInt ("Music", 1);
		Scenes.Menu ();
		Play.Run ("send Settings SetActive 1", "send MainMenu SetActive 0", "send ScoreHUD SetActive 0");
		// A saved Music value of 1 shows the MusicOff image; setMusic 0 saves 0, starts both
		// sounds and shows MusicOn.
		Assert.True (Play.Get<Image> ("MusicOff").enabled);
		Assert.False (Play.Get<Image> ("MusicOn").enabled);
		Assert.True (Play.Get<Image> ("SoundOn").enabled);
		Play.Run ("send Settings setMusic 0");
		Assert.Equal (0, PlayerPrefs.GetInt ("Music", 1));
		Assert.True (Play.Get<AudioSource> ("GamePlaySound").isPlaying && ambient.isPlaying);
		Assert.True (Play.Get<Image> ("MusicOn").enabled);
		// setMusic 1 stops both sounds, and setSound 1 is saved and shows SoundOff, the same
		// 1-means-off rule.
		Play.Run ("send Settings setMusic 1", "send Settings setSound 1");
		Assert.False (Play.Get<AudioSource> ("GamePlaySound").isPlaying || ambient.isPlaying);
		Assert.True (Play.Get<Image> ("MusicOff").enabled);
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.True (Play.Get<Image> ("SoundOff").enabled);
		Assert.False (Play.Get<Image> ("SoundOn").enabled);
		// Closing settings brings back the main menu and the score HUD that were hidden to open
		// it.
		Play.Run ("send Settings crossButtonClicked");
		Assert.False (Play.Active ("Settings"));
		Assert.True (Play.Active ("MainMenu") && Play.Active ("ScoreHUD"));
	}

	[Fact]
	public void UnpaidPurchasesChangeNothing () {
		Play.Menu ();
		// Without a granted product, each button prints its purchase request but changes no
		// preferences and keeps its button visible.
		string printed = Play.Run ("send Settings SetActive 1", "send Settings removeAdsButtonClicked", "send Settings unlockAll30ButtonClicked");
		Assert.Contains ("PurchaseItem com.sniper.deer.hunting.removeads", printed);
		Assert.Contains ("PurchaseItem com.sniper.deer.hunting.unlockall30off", printed);
		Assert.Equal (0, PlayerPrefs.GetInt ("removeAds") + PlayerPrefs.GetInt ("unlock_all") + PlayerPrefs.GetInt ("weapon0"));
		Assert.True (Play.Active ("RemoveAdsButton") && Play.Active ("UnlockAllButton"));
	}

	[Fact]
	public void GrantedPurchasesApplyAndStayHidden () {
		Play.Menu ();
		Play.Run ("send Settings SetActive 1");
		// The purchase stub grants only the product named in granted.
		PELDERIXInAppPurchases.granted = "com.sniper.deer.hunting.removeads";
		Assert.Contains ("removeAds", Play.Run ("send Settings removeAdsButtonClicked"));
		Assert.Equal (1, PlayerPrefs.GetInt ("removeAds"));
		Assert.False (Play.Active ("RemoveAdsButton"));
		PELDERIXInAppPurchases.granted = "com.sniper.deer.hunting.unlockall30off";
		Play.Run ("send Settings unlockAll30ButtonClicked");
		// Unlocking all sets weapon0 to weapon4 to 1 as well as unlock_all.
		Assert.All (Enumerable.Range (0, 5), i => Assert.Equal (1, PlayerPrefs.GetInt ("weapon" + i)));
		Assert.Equal (1, PlayerPrefs.GetInt ("unlock_all"));
		Assert.False (Play.Active ("UnlockAllButton"));
		// Reopening settings hides both buttons again from the saved flags, even after they were
		// forced on.
		Play.Run ("send RemoveAdsButton SetActive 1", "send UnlockAllButton SetActive 1", "send Settings SetActive 0", "send Settings SetActive 1");
		Assert.False (Play.Active ("RemoveAdsButton") || Play.Active ("UnlockAllButton"));
	}

	[Fact]
	public void RateUsOpensTheStorePage () {
		Play.Menu ();
		// The rate button prints the store page it opens.
		Assert.Contains ("OpenURL https://store.example/store/apps/details?id=com.sniper.deer.hunting",
			Play.Run ("send Settings SetActive 1", "send Settings rateUsButtonClicked"));
	}

	[Fact]
	public void MoreSceneBuysOffersAndGoesBack () {
		Play.Menu ();
		Play.Run ("send More SetActive 1", "send MainMenu SetActive 0", "send ScoreHUD SetActive 0", "wait 0.1");
		// An offer that is not granted prints its request but adds no cash.
		Assert.Contains ("PurchaseItem com.sniper.deer.hunting.offer1", Play.Run ("click " + Play.At ("Offer1")));
		Assert.Equal (0, PlayerPrefs.GetInt ("totalcash"));
		PELDERIXInAppPurchases.granted = "com.sniper.deer.hunting.offer2";
		Play.Run ("click " + Play.At ("Offer2"));
		Assert.Equal (10000, PlayerPrefs.GetInt ("totalcash"));
		// A granted offer adds 10000 cash, shown with "n0" grouping, so the expected text follows
		// the current culture.
		Assert.Equal (10000.ToString ("n0"), Play.Get<TextMesh> ("text_total_cash").text);
		Play.Run ("click " + Play.At ("Back Btn"));
		Assert.False (Play.Active ("More"));
		Assert.True (Play.Active ("MainMenu") && Play.Active ("ScoreHUD"));
	}

	[Fact]
	public void EscapeLeavesMoreOnlyOnAndroid () {
		Play.Menu ();
		Play.Run ("send More SetActive 1", "send MainMenu SetActive 0", "wait 0.1");
		// Escape is ignored on other platforms; only on Android does it close More and show the
		// main menu.
		Application.platform = RuntimePlatform.WindowsEditor;
		Play.Run ("key Escape");
		Assert.True (Play.Active ("More"));
		Application.platform = RuntimePlatform.Android;
		Play.Run ("key Escape");
		Assert.False (Play.Active ("More"));
		Assert.True (Play.Active ("MainMenu"));
	}

	[Fact]
	public void AboutUsOpensItsTenLinksAndCloses () {
		Play.Menu ();
		string[] links = { "facebookButtonClicked", "twitterButtonClicked", "gPlusButtonClicked", "youtubeButtonClicked", "moreButtonClicked",
			"subwayVendetta", "trainSniper", "policeBus", "cityHeli", "armyTank" };
		Play.Run ("send AboutUs SetActive 1", "send MainMenu SetActive 0");
		string printed = Play.Run (links.Select (l => "send AboutUs " + l).ToArray ());
		// All ten buttons must print different http links; Distinct makes a repeated link count
		// only once.
		Assert.Equal (10, printed.Split ('\n').Where (l => l.StartsWith ("OpenURL http")).Distinct ().Count ());
		Play.Run ("send AboutUs crossButtonClicked");
		Assert.False (Play.Active ("AboutUs"));
		Assert.True (Play.Active ("MainMenu"));
	}

	[Fact]
	public void DialogButtonClicksWithPressFeedback () {
		Play.Menu ();
		Play.Run ("send More SetActive 1", "wait 0.1");
		string at = Play.At ("Offer1");
		DialogButton button = Play.Get<DialogButton> ("Offer1");
		SpriteRenderer sprite = Play.Get<SpriteRenderer> ("Offer1");
		// Held down, the button shows its pressed sprite, texture2, and a scale different from 1
		// to two decimals.
		Play.Run ("press " + at, "wait 0.2");
		Assert.Same (button.texture2, sprite.sprite);
		Assert.NotEqual (1, button.transform.localScale.x, 2);
		// The click happens on release, which prints the offer and restores texture1.
		Assert.Contains ("offer1", Play.Run ("release"));
		Assert.Same (button.texture1, sprite.sprite);
	}

	[Fact]
	public void DialogButtonIgnoresPressesAndReleasesElsewhereAndDisabledFeedback () {
		Play.Menu ();
		Play.Run ("send More SetActive 1", "wait 0.1");
		string at = Play.At ("Offer1");
		// A click counts only when both press and release land on the button: leaving it before
		// release, or pressing elsewhere and moving onto it, buys nothing.
		Assert.DoesNotContain ("PurchaseItem", Play.Run ("press " + at, "move 900 600", "release"));
		Assert.DoesNotContain ("PurchaseItem", Play.Run ("press 900 600", "move " + at, "release"));
		DialogButton button = Play.Get<DialogButton> ("Offer1");
		// Disabling turns off only the pressed sprite and scaling; the release still prints
		// offer1.
		button.SetDisable (true);
		Play.Run ("wait 1", "press " + at, "wait 0.2");
		Assert.Same (button.texture1, Play.Get<SpriteRenderer> ("Offer1").sprite);
		Assert.Equal (1, button.transform.localScale.x, 2);
		Assert.Contains ("offer1", Play.Run ("release"));
	}

	[Fact]
	public void ButtonClicksInsideItsRectOnly () {
		Play.Menu ();
		string at = Play.At ("PlayButton");
		Play.Run ("press " + at, "wait 0.2");
		// A pressed Button grows above scale 1 and fires its event on release only if the pointer
		// is still inside its rect.
		Assert.True (Play.Find ("PlayButton").transform.localScale.x > 1);
		Assert.Contains ("Button TouchDown_Click_Event", Play.Run ("release"));
		Assert.DoesNotContain ("TouchDown", Play.Run ("press " + at, "move 900 600", "release"));
	}

	[Fact]
	public void RateUsDialogAnswersOnlyWhileShown () {
		Play.Menu ();
		// Before Show, clicks at the dialog's button positions print nothing from RateUs.
		Assert.DoesNotContain ("RateUs", Play.Run ("click 300 200", "click 600 200"));
		string printed = Play.Run ("send RateUs Show", "click 300 200", "click 600 200");
		Assert.Contains ("RateUs_Button_Sure_OnClick", printed);
		Assert.Contains ("RateUs_Button_Later_OnClick", printed);
	}

	[Fact]
	public void DemoDrawsTwoTexturesEachGuiPass () {
		Play.Menu ();
		int before = GUI.drawn;
		Play.Run ("wait 0.1");
		// Ten draws in 0.1 seconds at two textures a pass means five GUI passes.
		Assert.Equal (before + 10, GUI.drawn);
	}

	[Fact]
	public void ScrollerMovesAlongXWithinItsBounds () {
		Play.Menu ();
		Play.Run ("send SceneSwitcher LoadLevelSelectionScene MainMenu");
		Transform scroller = Play.Find ("LevelScroller").transform;
		Play.Run ("press " + Play.At ("LevelScroller"), "move 540 100", "release");
		// Dragging moves the scroller only along x, so y stays at -3.
		Assert.Equal (28.58f, scroller.position.x, 1);
		Assert.Equal (-3, scroller.position.y, 3);
		Play.Run ("press " + Play.At ("LevelScroller"), "move 900 100", "release");
		// Far drags are clamped, so x stays between 25.5 and 29.4.
		Assert.Equal (29.4f, scroller.position.x, 3);
		Play.Run ("press " + Play.At ("LevelScroller"), "move 0 100", "release");
		Assert.Equal (25.5f, scroller.position.x, 3);
	}

	[Fact]
	public void WeaponRotatesOneDegreeAFrameAboutY () {
		Play.Menu ();
		Play.Find ("Weapon").transform.rotation = Quaternion.Euler (30, 0, 0);
		Play.Run ("send SceneSwitcher LoadWeaponSelectionScene MainMenu", "wait 0.5");
		Vector3 angles = Play.Find ("Weapon").transform.eulerAngles;
		// Half a second at one degree a frame gives 25 degrees, which means 50 frames in 0.5
		// seconds; the x tilt of 30 is kept.
		Assert.Equal (25, angles.y, 1);
		Assert.Equal (30, angles.x, 1);
		Assert.Equal (0, angles.z, 1);
	}

	[Fact]
	public void UtilsScalesFromTheDesignResolution () {
		Play.Menu ();
		// At 1920 by 1080, 400 maps to 960 and 240 to 540, a factor of 2.4 on x and 2.25 on y.
		Screen.width = 1920;
		Screen.height = 1080;
		Assert.Equal (960, Utils.getX (400), 2);
		Assert.Equal (540, Utils.getY (240), 2);
		Assert.Equal (Utils.getX (123), Utils.percX (123));
		Assert.Equal (Utils.getY (45), Utils.percY (45));
		Assert.Equal (10.667f, Utils.getVector3 (new Vector3 (10, 2, 3)).x, 3);
		Transform t = new GameObject ("scaled").transform;
		t.localPosition = new Vector3 (3, 1, 0);
		Assert.Equal (1.185f, Utils.getMultiObjectX (t), 3);
		Assert.Equal (2.667f, Utils.getMultiObjectY (t), 3);
		Assert.Equal (3.556f, Utils.getMultiObjPosX (3), 3);
		// makeMultiresObject applies the same values getMultiObjPosX and getMultiObjectX give,
		// moving x from 3 to 3.556 and scaling to 1.185.
		Utils.makeMultiresObject (t);
		Assert.Equal (3.556f, t.localPosition.x, 3);
		Assert.Equal (1.185f, t.localScale.x, 3);
		Assert.Equal (1, t.localPosition.y + t.localScale.y - t.localScale.z);
		// Only a reachable network counts as connected; NotReachable is restored so later tests
		// are not affected.
		Assert.False (Utils.isInternetConnected ());
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Assert.True (Utils.isInternetConnected ());
		Application.internetReachability = NetworkReachability.NotReachable;
		// The key must be processed by a frame before isBackKeyPressed sees it.
		Input.PressKey (KeyCode.Escape);
		Engine.Frame ();
		Assert.True (new Utils ().isBackKeyPressed ());
	}
}
