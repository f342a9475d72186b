/*
 * Builds the two scenes in code. Begin resets the engine and fixes the screen, platform and level
 * name. Make creates each object with a parent, a local position and components. Menu and Level
 * register placeholder assets in Resources under the paths the scripts load, build the hierarchy
 * and fill the scripts' public fields. Each then runs one frame to wake the scene. Because
 * Engine.Reset clears Resources, every Register call has to come after Begin.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu and the level laid out on the stand-in engine, as their scene files would lay them out;
/// art and sounds are blank placeholders. Each ends with one frame, so the scene has started.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Must run first in each scene: Engine.Reset empties the object list, the pending destroys and
	/// routines, and the registered assets, so anything made or registered before it would be lost.
	/// </summary>
	static void Begin (string level) {
		Engine.Reset ();
		Screen.width = 960;
		Screen.height = 640;
		Application.platform = RuntimePlatform.Android;
		Application.loadedLevelName = level;
	}

	/// <summary>
	/// A null parent leaves the object at the root. x, y and z are local to the parent, and the
	/// parts are added in the order given.
	/// </summary>
	static GameObject Make (string name, GameObject parent, float x, float y, float z, params Type[] parts) {
		GameObject g = new GameObject (name);
		g.transform.parent = parent ? parent.transform : null;
		g.transform.localPosition = new Vector3 (x, y, z);
		foreach (Type part in parts) {
			g.AddComponent (part);
		}
		return g;
	}

	/// <summary>
	/// A blank sprite: rect and textureRect both cover width by height from the origin, with no
	/// texture behind them.
	/// </summary>
	static Sprite Art (int width, int height) {
		return new Sprite { rect = new Rect (0, 0, width, height), textureRect = new Rect (0, 0, width, height) };
	}

	/// <summary>
	/// Each sound gets its own child object, and its clip takes the object's name. With playOnAwake
	/// off it stays silent until it is played; the menu's ambient sound turns this back on.
	/// </summary>
	static AudioSource Sound (string name, GameObject parent) {
		AudioSource source = Make (name, parent, 0, 0, 0, typeof(AudioSource)).GetComponent<AudioSource> ();
		source.clip = new AudioClip { name = name };
		source.playOnAwake = false;
		return source;
	}

	// Everything stands in front of one camera position, which the HUD camera shares.
	public static void Menu () {
		Begin ("Menu");
		Resources.Register ("Sound/Button Click2", new AudioClip ());
		// One texture is shared by both RateUs skins' pressed state and by Demo's button field.
		Texture2D buttonArt = new Texture2D (120, 50);
		Resources.Register ("Dialogs/Dialog_Rateus", new Texture2D (400, 300));
		Resources.Register ("bg_transparent", new Texture2D (4, 4));
		foreach (string skin in new[] { "GUISkins/RateUs/Button_Sure", "GUISkins/RateUs/Button_NotNow" }) {
			GUISkin s = new GUISkin ();
			s.button.active.background = buttonArt;
			Resources.Register (skin, s);
		}
		// The MainCamera tag is what Camera.main finds, so this camera has to exist before the
		// scroller reads Camera.main below.
		Make ("Main Camera", null, 27.5f, 0, -10, typeof(Camera)).tag = "MainCamera";
		Make ("HUDCamera", null, 27.5f, 0, -10, typeof(Camera)).tag = "HUDCamera";
		// The view sits on the cameras' x of 27.5 and 10 units in front of them, so children at
		// local 0 are centred on screen.
		GameObject view = Make ("Menu", null, 27.5f, 0, 0);
		GameObject hud = Make ("ScoreHUD", view, 0, 0, 0);
		// These are local to the HUD, so in the world they are at x 21.5 and 33.5 and y 5.
		Make ("text_total_cash", hud, -6, 5, 0, typeof(TextMesh));
		Make ("text_total_rank", hud, 6, 5, 0, typeof(TextMesh));

		GameObject mainMenu = Make ("MainMenu", view, 0, 0, 0);
		GameObject play = Make ("PlayButton", mainMenu, 0, -2, 0, typeof(SpriteRenderer), typeof(Button));
		play.GetComponent<SpriteRenderer> ().sprite = Art (160, 80);
		// The handler only logs, so a press on the play button shows up in the command output.
		play.GetComponent<Button> ().TouchDown_Click_Event += () => Debug.Log ("Button TouchDown_Click_Event");
		Demo demo = Make ("Demo", mainMenu, 0, 0, 0, typeof(Demo)).GetComponent<Demo> ();
		demo.background = new Texture2D (800, 480);
		demo.button = buttonArt;
		GameObject levels = Make ("LevelSelection", view, 0, 0, 0);
		// The SphereCollider lets Input's pointer raycast hit the scroller, so OnMouseDown and
		// then OnMouseDrag reach its scripts.
		Make ("LevelScroller", levels, 0, -3, 0, typeof(SphereCollider), typeof(Scroller)).GetComponent<Scroller> ().cam = Camera.main;
		GameObject weapons = Make ("WeaponSelection", view, 0, 0, 0);
		Make ("Weapon", weapons, 0, 0, 0, typeof(WeaponRotation));
		AudioSource ambient = Sound ("AmbientSound", view);
		// The chained assignment sets loop, then playOnAwake, to true, so the ambient sound starts
		// by itself and repeats.
		ambient.playOnAwake = ambient.loop = true;
		AudioSource gamePlay = Sound ("GamePlaySound", view);

		SceneSwitcher switcher = Make ("SceneSwitcher", view, 0, 0, 0, typeof(SceneSwitcher)).GetComponent<SceneSwitcher> ();
		switcher.environmentSoundSource = ambient;
		switcher.MainMenuScene = mainMenu;
		switcher.LevelSelectionScene = levels;
		switcher.WeaponSelectionScene = weapons;
		switcher.LoadingBackground = Make ("Loading", view, 0, 0, 0);

		GameObject settings = Make ("Settings", view, 0, 0, 0, typeof(AudioSource), typeof(settingsScript));
		settingsScript panel = settings.GetComponent<settingsScript> ();
		panel.mainMenuData = mainMenu;
		panel.scoreHUDData = hud;
		panel.gamePlaySoundSource = gamePlay;
		panel.environmentSoundSource = ambient;
		panel.audio_button = settings.GetComponent<AudioSource> ();
		// Each on/off pair shares one position, so the two images cover the same spot.
		panel.musicOnImage = Make ("MusicOn", settings, -2, 1, 0, typeof(Image));
		panel.musicOffImage = Make ("MusicOff", settings, -2, 1, 0, typeof(Image));
		panel.soundOnImage = Make ("SoundOn", settings, 2, 1, 0, typeof(Image));
		panel.soundOffImage = Make ("SoundOff", settings, 2, 1, 0, typeof(Image));
		panel.removeAdsButton = Make ("RemoveAdsButton", settings, -2, -2, 0);
		panel.unlockAllButton = Make ("UnlockAllButton", settings, 2, -2, 0);
		// Hidden once its fields are set. Engine.Wake skips inactive objects and Engine.Live
		// leaves them out, so the panel gets no Awake, Start or Update until it is activated.
		settings.SetActive (false);

		GameObject about = Make ("AboutUs", view, 0, 0, 0, typeof(AudioSource), typeof(aboutUsScript));
		about.GetComponent<aboutUsScript> ().mainMenuData = mainMenu;
		about.GetComponent<aboutUsScript> ().scoreHUDData = hud;
		about.GetComponent<aboutUsScript> ().audio_button = about.GetComponent<AudioSource> ();
		about.SetActive (false);

		GameObject more = Make ("More", view, 0, 0, 0, typeof(AudioSource), typeof(MoreScene));
		MoreScene offers = more.GetComponent<MoreScene> ();
		offers.scoreHUD = hud;
		offers.moreGUI = more;
		// Only the main menu is listed as the other screen that MoreScene is handed.
		offers.extraGUI = new[] { mainMenu };
		offers.audio_button = more.GetComponent<AudioSource> ();
		offers.offerButtons = Make ("OfferButtons", more, 0, 0, 0);
		for (int i = 1; i <= 5; i++) {
			// i from 1 to 5 gives x = (i - 3) * 2.5, so the buttons sit at -5, -2.5, 0, 2.5 and 5,
			// tagged 1 to 5.
			DialogButton(offers.offerButtons, "Offer" + i, (i - 3) * 2.5f, 1).Tagging = i;
		}
		DialogButton (more, "Back Btn", -6, 4);
		more.SetActive (false);

		// RateUsOwner builds its dialog in Start, which the frame below calls.
		Make ("RateUs", view, 0, 0, 0, typeof(RateUsOwner));
		// This is the scene's first frame. It wakes each root object and then calls Start on the
		// live scripts, after every field above has been set.
		Engine.Frame ();
	}

	/// <summary>
	/// A clickable offer button: the collider lets pointer raycasts hit it, and its two textures
	/// are separate 100 by 100 sprites. The button is returned so the caller can set Tagging.
	/// </summary>
	static DialogButton DialogButton (GameObject parent, string name, float x, float y) {
		GameObject g = Make (name, parent, x, y, 0, typeof(SpriteRenderer), typeof(SphereCollider), typeof(DialogButton));
		g.GetComponent<SpriteRenderer> ().sprite = Art (100, 100);
		DialogButton button = g.GetComponent<DialogButton> ();
		button.hasTexture = true;
		button.texture1 = Art (100, 100);
		button.texture2 = Art (100, 100);
		return button;
	}

	// The player stands at the origin looking down +z; deer cross 25 to 30 units ahead, helicopters
	// come in from further off.
	public static void Level () {
		Begin ("Level1");
		foreach (string sound in new[] { "Bullet hits the metal", "rocket launch", "head hit", "EnemyDeathSound1", "EnemyDeathSound2" }) {
			// Each clip is named after its sound, under the "Sound/" path prefix.
			Resources.Register ("Sound/" + sound, new AudioClip { name = sound });
		}
		Resources.Register ("Images/deerwounded", new Texture2D (256, 256) { name = "deerwounded" });
		GameObject prefabs = Make ("Prefabs", null, 0, 0, 0);
		// The Prefabs root is inactive, so nothing under it wakes or updates. Its children serve
		// only as templates; FPS, for one, instantiates the bullet from its field.
		prefabs.SetActive (false);
		GameObject blood = Make ("impactBlood", prefabs, 0, 0, 0, typeof(ParticleSystem));
		Make ("BloodDrops", blood, 0, 0, 0, typeof(ParticleSystem));
		// The blood effect is registered as a GameObject template under its resource path.
		Resources.Register ("Models/BulletImpacts/Resources/effects/impactBlood", blood);

		// The camera is at eye height at the origin; FPS casts its shots from Camera.main through
		// the pointer.
		Make ("Main Camera", null, 0, 1.5f, 0, typeof(Camera)).tag = "MainCamera";
		Make ("Timer", null, 0, 0, 0, typeof(Timer)).tag = "Timer";
		GameObject sounds = Make ("Sounds", null, 0, 0, 0);
		Sound ("HeadShotSound", sounds);
		Sound ("BodyShotSound", sounds);
		Make ("HeadshotText", null, 0, 4, 20, typeof(MeshRenderer), typeof(TextMesh)).GetComponent<TextMesh> ().text = "HEADSHOT";

		GameObject bullet = Make ("Bullet", prefabs, 0, 0, 0, typeof(Rigidbody), typeof(SphereCollider), typeof(Bullet));
		bullet.GetComponent<Rigidbody> ().useGravity = false;
		bullet.GetComponent<SphereCollider> ().radius = 0.1f;
		Make ("BulletModel", bullet, 0, 0, 0);
		Make ("BulletCamera", bullet, 0, 0.3f, -1, typeof(Camera)).SetActive (false);
		Make ("BulletBody", bullet, 0, 0, 0, typeof(MeshRenderer)).SetActive (false);

		// The player object takes its name from GameConstants.SelectedWeaponName. FPS.Start writes
		// to killsText, so every FPS field must be set before the closing frame.
		GameObject weapon = Make (GameConstants.SelectedWeaponName, null, 0, 1.5f, 0, typeof(Vehicle), typeof(FPS));
		FPS player = weapon.GetComponent<FPS> ();
		player.bullet = bullet;
		player.vehicle = weapon.GetComponent<Vehicle> ();
		player.killsText = Make ("KillsText", null, 0, 5, 10, typeof(TextMesh)).GetComponent<TextMesh> ();
		player.headShotHUD = Make ("HeadShotHUD", null, 0, 3, 10);
		player.bodyShotHUD = Make ("BodyShotHUD", null, 0, 3, 10);
		// Both hit HUDs start hidden; FPS.enableHeadShot and enableBodyShot switch them on.
		player.headShotHUD.SetActive (false);
		player.bodyShotHUD.SetActive (false);

		GameObject deer = Make ("Deer", prefabs, 0, 0, 0, typeof(AudioSource), typeof(Enemy));
		deer.GetComponent<Enemy> ().speed = 0.05f;
		// With the centre at 0.8 and a radius of 0.8, the body collider reaches from the feet up
		// to 1.6.
		GameObject body = Make ("Body", deer, 0, 0, 0, typeof(Animation), typeof(Rigidbody), typeof(DeerAnimator), typeof(DeerAnimationScript), typeof(SphereCollider));
		body.GetComponent<SphereCollider> ().center = new Vector3 (0, 0.8f, 0);
		body.GetComponent<SphereCollider> ().radius = 0.8f;
		Make ("RedDeer", body, 0, 0, 0, typeof(MeshRenderer));
		// A hit on a collider with the DeerCollider tag is what FPS.Update treats as a head shot;
		// hits anywhere else on the deer reduce its health.
		GameObject head = Make ("Head", body, 0, 2, 1, typeof(SphereCollider));
		head.tag = "DeerCollider";
		head.GetComponent<SphereCollider> ().radius = 0.4f;
		Make ("DeerCamera", deer, 0, 2, -4, typeof(Camera)).SetActive (false);

		// The two deer paths run across the view in opposite directions, and at most two deer are
		// in the area.
		AddArea ("DeerArea", Area.AreaType.EnemyWithGUN, deer, 2, new[] { new Vector3 (-15, 0, 25), new Vector3 (15, 0, 25) }, new[] { new Vector3 (15, 0, 30), new Vector3 (-15, 0, 30) });
		// Three paths, each with two nodes, lead gun helicopters from 70 to 90 units out in to 35
		// to 50, with at most three in the area.
		AddArea ("GunArea", Area.AreaType.EnemyWithGUN, Helicopter (prefabs, "GunHelicopter", typeof(EnemyWithGun)), 3,
			new[] { new Vector3 (-40, 15, 70), new Vector3 (-8, 8, 35) }, new[] { new Vector3 (40, 15, 70), new Vector3 (8, 8, 35) },
			new[] { new Vector3 (0, 30, 90), new Vector3 (0, 14, 50) });
		AddArea ("RocketArea", Area.AreaType.EnemyWithBazzuka, Helicopter (prefabs, "RocketHelicopter", typeof(EnemyWithBazzuka)), 2,
			new[] { new Vector3 (-30, 25, 90), new Vector3 (-4, 10, 45) }, new[] { new Vector3 (30, 25, 90), new Vector3 (4, 10, 45) });

		// The herd deer are live scene objects, not templates. Their index goes into Enemy's tag
		// field, and they start out walking.
		DeerMovementScript herd = Make ("Herd", null, 0, 0, 40, typeof(DeerMovementScript)).GetComponent<DeerMovementScript> ();
		herd.deers = new Transform[2];
		herd.movePos = new[] { new Vector3 (-4, 0, 40), new Vector3 (4, 0, 40) };
		herd.fleePoint = new[] { Make ("Flee0", null, -30, 0, 70).transform, Make ("Flee1", null, 30, 0, 70).transform };
		for (int i = 0; i < 2; i++) {
			// 16 * i - 8 puts the two deer at x -8 and 8, 45 units ahead.
			GameObject member = Make ("HerdDeer" + i, null, 16 * i - 8, 0, 45, typeof(AudioSource), typeof(Enemy));
			member.tag = "Deer";
			member.GetComponent<Enemy> ().tag = i;
			member.GetComponent<Enemy> ().currentAnimation_ = Enemy.CurrentAnimation.Walk;
			// Body goes under the deer and RedDeer under Body, which mirrors the template deer's
			// nesting.
			Make ("RedDeer", Make ("Body", member, 0, 0, 0, typeof(Animation)), 0, 0, 0, typeof(MeshRenderer));
			herd.deers [i] = member.transform;
		}

		Make ("ChaseCamera", null, 0, 6, -8, typeof(Camera), typeof(SmoothFollow)).GetComponent<SmoothFollow> ().target = weapon.transform;
		FollowTransform follower = Make ("FollowCamera", null, 0, 0, 0, typeof(Camera), typeof(FollowTransform)).GetComponent<FollowTransform> ();
		follower.targetTransform = weapon.transform;
		follower.faceForward = true;
		GameObject route = Make ("MoverPath", null, 0, 0, 0);
		Make ("Point0", route, -20, 10, 50);
		Make ("Point1", route, 0, 12, 60);
		Make ("Point2", route, 20, 10, 50);
		// The mover starts on Point0, the first point of its route.
		Make ("PathMover", null, -20, 10, 50, typeof(CustomPath)).GetComponent<CustomPath> ().pathObject = route;
		GameObject crasher = Make ("Crasher", null, 0, 0, 100, typeof(Rigidbody), typeof(SphereCollider), typeof(CollisionScript));
		crasher.GetComponent<Rigidbody> ().useGravity = false;
		// The crasher starts inactive 10 units short of the wall, and neither of them uses
		// gravity.
		crasher.SetActive (false);
		Make ("Wall", null, 0, 0, 110, typeof(SphereCollider)).GetComponent<SphereCollider> ().radius = 2;
		Engine.Frame ();
	}

	/// <summary>
	/// The script type decides the helicopter's kind. The calls in this file pass either
	/// EnemyWithGun or EnemyWithBazzuka, so exactly one of the two lookups below finds a component.
	/// </summary>
	static GameObject Helicopter (GameObject prefabs, string name, Type script) {
		GameObject heli = Make (name, prefabs, 0, 0, 0, typeof(AudioSource), typeof(Rigidbody), typeof(SphereCollider), script);
		heli.GetComponent<SphereCollider> ().radius = 1.5f;
		GameObject model = Make ("Model", heli, 0, 0, 0, typeof(Animation));
		// The sign above the model starts hidden.
		Make ("Sign", model, 0, 2.5f, 0).SetActive (false);
		GameObject gun = Make ("EnemyWeapon", heli, 0, -1, 1);
		Make ("Rocket", gun, 0, 0, 0, typeof(Missile));
		GameObject spark = Make ("Spark", gun, 0, 0, 1);
		EnemyWithGun gunner = heli.GetComponent<EnemyWithGun> ();
		EnemyWithBazzuka launcher = heli.GetComponent<EnemyWithBazzuka> ();
		if (gunner) {
			gunner.enemyWeapon = gun.transform;
			gunner.enemyWeaponSpark = spark;
		} else {
			launcher.enemyWeapon = gun.transform;
			launcher.enemyWeaponSpark = spark;
		}
		return heli;
	}

	/// <summary>
	/// most sets both the area's total count and how many of its enemies can be out at once. The
	/// paths become children named after the area and numbered from 1, such as GunAreaPath1 to
	/// GunAreaPath3, each holding its node array.
	/// </summary>
	static void AddArea (string name, Area.AreaType type, GameObject prefab, int most, params Vector3[][] paths) {
		Area area = Make (name, null, 0, 0, 0, typeof(Area)).GetComponent<Area> ();
		area.areaType = type;
		area.enemy_prefab = prefab;
		area.maxEnemyCount = most;
		area.maxEnemy_at_a_Time = most;
		GameObject holder = Make ("Paths", area.gameObject, 0, 0, 0);
		for (int i = 0; i < paths.Length; i++) {
			Make (name + "Path" + (i + 1), holder, 0, 0, 0, typeof(iTweenPath)).GetComponent<iTweenPath> ().nodes = paths [i];
		}
		Make ("EnemyObject", area.gameObject, 0, 0, 0);
	}
}
