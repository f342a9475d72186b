/*
 * Checks the hunting level through the shared Play helpers: each test reloads the level with fresh
 * saved data, advances simulated time with "wait" commands or clicks, and then asserts on
 * positions, flags, animation speeds and saved preferences. Deer come from the spawning Area, herd
 * deer and helicopters from the scene itself. Several tests set GameConstants flags directly, so
 * they depend on Play.Level resetting those flags first.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests {
	/// <summary>
	/// Spawned deer keep the "(Clone)" suffix that instantiation adds, so they are found under that
	/// name.
	/// </summary>
	static Enemy Deer () { return Play.Get<Enemy> ("Deer(Clone)"); }
	static Area DeerArea { get { return Play.Get<Area> ("DeerArea"); } }
	/// <summary>
	/// Counts spawned deer that are not yet hit, so a deer that is dying but not yet destroyed is
	/// not counted as alive.
	/// </summary>
	static int Alive (string name) { return Engine.objects.Count (g => g.name == name && !g.GetComponent<Enemy> ().isHit); }
	/// <summary>
	/// Gives the screen point 0.8 units above the deer model's origin, in the model's own space, as
	/// a "click x y" target for a body shot.
	/// </summary>
	static string Body (Enemy deer) { return Play.At (deer.transform.GetChild (0).TransformPoint (new Vector3 (0, 0.8f, 0))); }

	[Fact]
	public void DeerAreaSpawnsADeerThatRunsAlongItsPath () {
		// The first deer appears within 3 seconds of the level starting.
		Play.Level ();
		Play.Run ("wait 3");
		Vector3 start = Deer ().transform.position;
		// Both values are accepted because the deer can spawn on either of the area's paths.
		Assert.True (start.z == 25 || start.z == 30);
		Play.Run ("wait 1");
		Assert.NotEqual (start.x, Deer ().transform.position.x);
		// The deer moves sideways along x while keeping its lane's z.
		Assert.Equal (start.z, Deer ().transform.position.z);
	}

	[Fact]
	public void AreaTakesEachPathOncePerWaveUpToItsMaximum () {
		Play.Level ();
		// With both limits raised to 10, one wave within 3 seconds uses path 0 and path 1 once
		// each, with no repeat.
		DeerArea.maxEnemy_at_a_Time = DeerArea.maxEnemyCount = 10;
		Play.Run ("wait 3");
		Enemy[] deer = Engine.objects.Where (g => g.name == "Deer(Clone)").Select (g => g.GetComponent<Enemy> ()).ToArray ();
		Assert.Equal (new[] { 0, 1 }, deer.Select (d => d.GetPathNo ()).OrderBy (n => n));
		Play.Level ();
		// With a maximum of one, twenty seconds checked every 2 seconds never shows two living
		// deer.
		DeerArea.maxEnemyCount = 1;
		for (int i = 0; i < 10; i++) {
			Play.Run ("wait 2");
			Assert.True (Alive ("Deer(Clone)") <= 1);
		}
	}

	[Fact]
	public void AreaPausesResumesAndClears () {
		Play.Level ();
		DeerArea.Pause ();
		Play.Run ("wait 5");
		// While paused, the area spawns nothing even over 5 seconds.
		Assert.Null (Play.Find ("Deer(Clone)"));
		DeerArea.Resume ();
		Play.Run ("wait 2.5");
		Enemy deer = Deer ();
		DeerArea.ClearArea ();
		// ClearArea marks the deer as hit at once, but it is only destroyed later; the Unity
		// object test is false after 4.1 seconds.
		Assert.True (deer.isHit);
		Play.Run ("wait 4.1");
		Assert.False (deer);
	}

	[Fact]
	public void DeerRunsOnlyWhileFiringIsOnAndStopsAtTheEnd () {
		Play.Level ();
		Play.Run ("wait 3");
		Enemy deer = Deer ();
		Animation animation = deer.transform.GetChild (0).animation;
		Vector3 at = deer.transform.position;
		// Pausing freezes both the deer's position and its RunLoop speed at 0.
		GameConstants.isGamePaused = true;
		Play.Run ("wait 0.5");
		Assert.Equal (at, deer.transform.position);
		Assert.Equal (0, animation ["RunLoop"].speed);
		// Herd deer walk with the Walk clip, and unpausing restores it to speed 1.
		Animation walker = Play.Find ("HerdDeer0").transform.GetChild (0).animation;
		GameConstants.isGamePaused = false;
		Play.Run ("wait 0.1");
		Assert.Equal (1, walker ["Walk"].speed);
		GameConstants.isGameOver = true;
		Play.Run ("wait 0.1");
		// When the game is over, resumeAnimations still sets both clips back to normal speed.
		Enemy.resumeAnimations ();
		Assert.Equal (1, walker ["Walk"].speed);
		Assert.Equal (1, animation ["RunLoop"].speed);
		GameConstants.isGameOver = false;
		GameConstants.isGamePaused = GameConstants.isFireEnabled = false;
		// A slow-motion bullet slows the running clip to 0.1 of its speed.
		GameConstants.isSlowMotionBullet = true;
		Play.Run ("wait 0.1");
		Assert.Equal (0.1f, animation ["RunLoop"].speed);
		GameConstants.isSlowMotionBullet = false;
		GameConstants.isFireEnabled = true;
		// At speed 1, within 1.6 seconds the deer reaches the end of its run: it is marked hit,
		// stays put, and lies within 1 unit of its second path point.
		deer.speed = 1;
		Play.Run ("wait 1.1");
		at = deer.transform.position;
		Play.Run ("wait 0.5");
		Assert.True (deer.isHit);
		Assert.Equal (at, deer.transform.position);
		Assert.True (Vector3.Distance (deer.paths [1], at) < 1);
	}

	[Fact]
	public void MoveDeerFollowsItsPathPointByPointThenRemovesIt () {
		Play.Level ();
		Play.Run ("wait 3");
		// With firing disabled, the level's own movement does not interfere with the path set by
		// hand.
		GameConstants.isFireEnabled = false;
		Enemy deer = Deer ();
		deer.transform.position = new Vector3 (-5, 0, 20);
		deer.paths = new[] { new Vector3 (0, 0, 20), new Vector3 (5, 0, 20), new Vector3 (9, 0, 20) };
		deer.moveDeer ();
		Play.Run ("wait 0.7");
		// After 0.7 seconds the deer is between the first and second points, from x 0.5 to 4.5.
		Assert.InRange (deer.transform.position.x, 0.5f, 4.5f);
		Play.Run ("wait 0.6");
		Assert.False (deer);
		// It is destroyed at x 5, the second point; it never goes on to the third point at x 9.
		Assert.Equal (5, deer.transform.position.x, 3);
	}

	[Fact]
	public void KillingADeerCountsAndSavesItAndGivesBodyShotFeedback () {
		Play.Level ();
		Play.Run ("wait 3");
		Enemy deer = Deer ();
		// The second hit is the one whose kill these asserts check; the kill count on screen and
		// TotalKills in the saved preferences file both become 1.
		deer.HitMe ();
		deer.HitMe ();
		Assert.Equal ("1", Play.Get<TextMesh> ("KillsText").text);
		Assert.Contains ("TotalKills=1", File.ReadAllText (PlayerPrefs.path));
		Assert.Equal ("run_death", deer.GetAnimation ());
		// A body kill plays run_death and swaps the model's texture to the wounded one.
		Assert.Equal ("deerwounded", deer.transform.GetChild (0).FindChild ("RedDeer").renderer.material.mainTexture.name);
		// The body shot HUD appears only after a delay, between 0 and 0.6 seconds after the kill.
		Assert.False (Play.Active ("BodyShotHUD"));
		Play.Run ("wait 0.6");
		Assert.True (Play.Active ("BodyShotHUD"));
		Assert.False (Play.Active ("HeadShotHUD"));
	}

	[Fact]
	public void DeathAnimationFollowsTheLevelAndWhatTheDeerWasDoing () {
		Play.Level ();
		Play.Run ("wait 3");
		// On this level name, with the head shot preference set, the death clip is "Death" and no
		// wounded texture is applied.
		Application.loadedLevelName = "Level21";
		PlayerPrefs.SetInt ("isHeadShot", 1);
		Deer ().HitMe ();
		Assert.Equal ("Death", Deer ().GetAnimation ());
		Assert.Null (Deer ().transform.GetChild (0).FindChild ("RedDeer").renderer.material.mainTexture);
		Enemy walker = Play.Get<Enemy> ("HerdDeer0");
		// Even without its RedDeer child, a herd deer still plays Death and shows the head shot
		// HUD when it is hit.
		Object.Destroy (walker.transform.GetChild (0).FindChild ("RedDeer").gameObject);
		Play.Run ("wait 0.1");
		walker.HitMe ();
		Play.Run ("wait 0.6");
		Assert.Equal ("Death", walker.GetAnimation ());
		Assert.True (Play.Active ("HeadShotHUD"));
		Enemy other = Play.Get<Enemy> ("HerdDeer1");
		other.transform.GetChild (0).gameObject.AddComponent<DeerAnimationScript> ();
		Play.Run ("wait 0.1");
		// The animation event with argument 1 switches the deer to its Death clip.
		other.transform.GetChild (0).gameObject.SendMessage ("DeerAnimationEvent", 1);
		Assert.Equal ("Death", other.GetAnimation ());
	}

	[Fact]
	public void HeadShotSendsTheSlowMotionBulletThatWinsTheMission () {
		Play.Level ();
		Play.Run ("wait 3");
		Enemy deer = Deer ();
		float textHeight = Play.Find ("HeadshotText").transform.position.y;
		// A head click fires a visible bullet, turns on slow motion, blocks further firing and
		// saves isHeadShot as 1 before the bullet lands.
		Play.Run ("click " + Play.At ("Head"));
		Assert.NotNull (Play.Find ("Bullet(Clone)"));
		Assert.True (GameConstants.isSlowMotionBullet && GameConstants.wasHeadShot);
		Assert.False (GameConstants.isFireEnabled);
		Assert.Equal (1, PlayerPrefs.GetInt ("isHeadShot"));
		Play.Run ("wait 1.5");
		Assert.True (deer.isHit && deer.isHitInHead);
		Assert.Equal ("1", Play.Get<TextMesh> ("KillsText").text);
		Assert.True (Play.Find ("impactBlood(Clone)").particleSystem.isPlaying);
		// Two seconds after impact the head shot text has risen by more than 1 unit, firing is
		// allowed again, the mission is over, level 2 is unlocked and the bullet is gone.
		Play.Run ("wait 2");
		Assert.True (Play.Active ("HeadShotHUD"));
		Assert.True (Play.Find ("HeadshotText").transform.position.y > textHeight + 1);
		Assert.True (GameConstants.isFireEnabled && GameConstants.isGameOver);
		Assert.Equal (2, PlayerPrefs.GetInt ("unlockedlevels"));
		Assert.Null (Play.Find ("Bullet(Clone)"));
	}

	[Fact]
	public void BodyShotsLowerHealthUntilTheDeerDies () {
		Play.Level ();
		Play.Run ("wait 3");
		Enemy deer = Deer ();
		Play.Run ("click " + Body (deer));
		// One body shot leaves health at 4 without killing the deer or counting as a head shot;
		// the third shot kills it.
		Assert.Equal (4, deer.GetHealth ());
		Assert.False (GameConstants.wasHeadShot || deer.isHit);
		Play.Run ("click " + Body (deer), "click " + Body (deer));
		Assert.True (deer.isHit);
		// Body shots do not leave a bullet object; only head shots produce one.
		Assert.Null (Play.Find ("Bullet(Clone)"));
		Play.Run ("wait 2.1");
		Assert.False (deer);
	}

	[Fact]
	public void HelicoptersFlyWarnFireAndGoDownWhenShot () {
		Play.Level ();
		// After 6.5 seconds the helicopter has reached node 1 of its path, started firing and is
		// showing its warning sign.
		Play.Run ("wait 6.5");
		EnemyWithGun gunner = Play.Get<EnemyWithGun> ("GunHelicopter(Clone)");
		Assert.True (gunner.isStartFiring);
		Assert.True (Vector3.Distance (gunner.GetArea ().GetComponentsInChildren<iTweenPath> () [gunner.GetPathNo ()].nodes [1], gunner.transform.position) < 0.01f);
		Assert.True (gunner.warningSign.activeSelf);
		Play.Run ("wait 3");
		Assert.True (gunner.enemyWeaponSpark.activeSelf && gunner.audio.isPlaying);
		// Rockets are fired at intervals, so this polls for up to 12 seconds, 60 steps of 0.2,
		// instead of waiting a fixed time.
		for (int i = 0; i < 60 && !Engine.objects.Any (g => g.name == "Rocket(Clone)"); i++) {
			Play.Run ("wait 0.2");
		}
		Assert.NotNull (Play.Find ("Rocket(Clone)").GetComponent<Missile> ());
		float height = gunner.transform.position.y;
		Play.Run ("click " + Play.At (gunner.transform.position), "wait 1");
		Assert.True (gunner.isHit);
		// Within a second of the shot, the helicopter falls more than 1 unit and counts as a kill.
		Assert.True (gunner.transform.position.y < height - 1);
		Assert.Equal (1, PlayerPrefs.GetInt ("TotalKills"));
	}

	[Fact]
	public void MissileDamagesThePlayerWhoseVehicleFallsOnTheFifthHit () {
		Play.Level ();
		GameObject rocket = (GameObject)Object.Instantiate (Play.Find ("Rocket"), new Vector3 (0, 10, 30), Quaternion.identity);
		rocket.GetComponent<Missile> ().setTargetObject (Play.Find (GameConstants.SelectedWeaponName));
		FPS player = Play.Get<FPS> (GameConstants.SelectedWeaponName);
		// Four direct hits leave the game running; the rocket's hit is the fifth, which destroys
		// the vehicle and ends the game.
		for (int i = 0; i < 4; i++) {
			player.DoDamage ();
		}
		Assert.False (GameConstants.isGameOver);
		Assert.Contains ("Vehicle destroyed", Play.Run ("wait 2"));
		Assert.False (rocket);
		Assert.True (GameConstants.isGameOver);
	}

	[Fact]
	public void HerdWalksToItsPlacesAndRunsToFleePointsThreeSecondsAfterTheAlarm () {
		Play.Level ();
		Play.Run ("wait 3.5");
		Assert.Equal (new Vector3 (-4, 0, 40), Play.Find ("HerdDeer0").transform.position);
		// The herd runs 3 seconds after the alarm, so at 2.9 seconds HerdDeer1 is still at its
		// place.
		Play.Run ("send Herd startDeerRunning", "wait 2.9");
		Assert.Equal (new Vector3 (4, 0, 40), Play.Find ("HerdDeer1").transform.position);
		Play.Run ("wait 5");
		Assert.Equal (new Vector3 (-30, 0, 70), Play.Find ("HerdDeer0").transform.position);
		Assert.Equal (new Vector3 (30, 0, 70), Play.Find ("HerdDeer1").transform.position);
	}

	[Fact]
	public void FollowersFollowAndTheCollidingObjectIsHeldBack () {
		Play.Level ();
		Transform weapon = Play.Find (GameConstants.SelectedWeaponName).transform;
		weapon.position = new Vector3 (5, 1.5f, 3);
		// Turning the weapon 90 degrees about y makes its forward point along x, which the follow
		// camera copies.
		weapon.rotation = Quaternion.Euler (0, 90, 0);
		Play.Run ("send Crasher SetActive 1", "wait 2");
		Transform chase = Play.Find ("ChaseCamera").transform, follow = Play.Find ("FollowCamera").transform;
		// The chase camera sits 5 units above the weapon and looks straight down.
		Assert.Equal (new Vector3 (5, 6, 3), chase.position);
		Assert.Equal (Vector3.down, chase.forward);
		Assert.Equal (weapon.position, follow.position);
		Assert.Equal (Vector3.right, follow.forward);
		Assert.Equal (new Vector3 (20, 10, 50), Play.Find ("PathMover").transform.position);
		Assert.InRange (Play.Find ("Crasher").transform.position.z, 106, 108.6f);
		GameObject body = new GameObject ("kinematic");
		body.AddComponent<Rigidbody> ();
		body.AddComponent<DeerAnimator> ();
		Play.Run ("wait 0.1");
		// DeerAnimator makes its object's rigidbody kinematic.
		Assert.True (body.rigidbody.isKinematic);
	}
}
