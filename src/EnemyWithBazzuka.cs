/*
 * Runs an enemy that follows its path and then attacks on a timer cycle, with areaType choosing
 * gunfire or rockets. Update moves it along paths by a fixed 0.005 per frame. At the end it plays
 * "Idle" and calls Fire, which shows the warning sign and starts shootingTimer. On each timer
 * toggle, the attack switches on (rapid shots for EnemyWithGUN, one Missile for EnemyWithBazzuka)
 * and then off on the next toggle. HitMe ends all of this and hands the parts to physics. Many
 * Enemy fields are redeclared here, so these methods use their own copies, while isHit is
 * inherited and shared.
 */
using UnityEngine;

public class EnemyWithBazzuka : Enemy {
	
	private Area area;
	private FPS player;
	public GameObject weapon;
	public bool isStartFiring;
	public bool isFireNow;
	public bool isFiring;
	private float totalKills;
	public Transform enemyWeapon;
	public GameObject enemyWeaponSpark;
	public float fireRate = 0.1f;
	private int health = 5;
	float nextFire;
	private float pathPercentage;
	public int pathNo_ = 0;
	private Vector3[] paths;
	private GameObject prefab_timer;
	private Timer shootingTimer;
	private AudioClip sound_fire, sound_helihit,sound_rocketLaunch;
	private AudioSource audio_helihit;
	Area.AreaType areaType;
	private Animator animator;
	public GameObject warningSign;
	public bool displayStats;
	bool isReloading;
	GameObject muzzleFlash;
	// Use this for initialization
	void Start () {
		sound_helihit = (AudioClip)Resources.Load ("Sound/Bullet hits the metal", typeof(AudioClip));
		sound_rocketLaunch = (AudioClip)Resources.Load ("Sound/rocket launch", typeof(AudioClip));
		// An AudioSource added at runtime carries the metal-hit clip for random shot sounds and
		// also plays the rocket-launch one-shot.
		audio_helihit = gameObject.AddComponent<AudioSource> ();
		audio_helihit.clip = sound_helihit;
		audio_helihit.playOnAwake = false;
		audio_helihit.Stop ();
		audio_helihit.loop = false;
		audio_helihit.volume = 2;
		audio_helihit.rolloffMode = AudioRolloffMode.Linear;
		prefab_timer = GameObject.FindGameObjectWithTag ("Timer");
		weapon = GameObject.Find (GameConstants.SelectedWeaponName);
		// Child 0 must hold a child named "Sign"; Fire shows it and the start of an attack hides
		// it.
		warningSign = transform.GetChild (0).FindChild ("Sign").gameObject;
		bodyParticles = GetComponentsInChildren<Rigidbody> ();
		col = GetComponentsInChildren<SphereCollider> ();
		player = weapon.GetComponent<FPS> ();
		for (int i = 0; i < bodyParticles.Length; i++) {
			bodyParticles [i].rigidbody.isKinematic = true;
		}
		enemyWeaponSpark.SetActive(false);
		shootingTimer = CreateTimer (1);
	}

	public Area.AreaType GetType() {
		return areaType;
	}
	/// <summary>
	/// SetType and SetArea write this class's own areaType and area fields, which are the ones Fire
	/// and Update read.
	/// </summary>
	public override void SetType(Area.AreaType t) {
		this.areaType = t;
	}
	public override void SetArea(Area a) {
		this.area = a;
	}
	public Area GetArea() {
		return area;
	}
	public void SetPlayer(FPS p) {
		this.player = p;
	}
	public FPS GetPlayer() {
		return player;
	}
	
	public override int GetHealth() {
		return health;
	}
	
	/// <summary>
	/// A single call is enough: the hit is applied at once and health is not consulted.
	/// </summary>
	public override void decreaseHealth() {
		if (!isHit) {
			transform.GetChild (0).animation.Stop ();
			// The root rigidbody stops being kinematic, so physics moves the body after the hit.
			transform.rigidbody.isKinematic = false;
			HitMe ();
		}
	}
	
	
	public override void SetPathPoints(Vector3[] p) {
		if (!isHit) {
			paths = p;
			gameObject.SetActive (true);
			// Sets the "Running" clip to a fixed speed of 4 rather than lowering it.
			transform.GetChild (0).animation ["Running"].speed = 4.0f;
		}
	}
	
	public override void SetPathNo(int pno) {
		this.pathNo_ = pno;
	}
	
	public override int GetPathNo() {
		return pathNo_;
	}	
	
	public void Pause() {		
	}
	
	public void Resume() {
	}



	public void EnableEnemyCamera(){
		transform.GetChild (1).gameObject.SetActive (true);
	}
	public override void HitMe(){
		if (!isHit) {
			isHit = true;
			GameConstants.totalKills++;
			PlayerPrefs.SetInt ("TotalKills", GameConstants.totalKills);
			PlayerPrefs.Save ();
			player.SetTotalKills (GameConstants.totalKills);
			// Making every part non-kinematic and removing the sphere colliders cached in Start
			// lets the parts fall freely.
			for (int i = 0; i < bodyParticles.Length; i++) {
				bodyParticles [i].rigidbody.isKinematic = false;
			}
			for (int i = 0; i < col.Length; i++) {
				Destroy (col [i]);
			}
			enemyWeaponSpark.gameObject.SetActive (false);
			transform.GetChild (0).animation.Stop ();
			shootingTimer.Stop ();
			// Only the rocket type loses its weapon object.
			if (GetType () == Area.AreaType.EnemyWithBazzuka) {
				Destroy (enemyWeapon.gameObject);
			}
		}
	}

	/// <summary>
	/// Fire starts a cycle with isFireNow false, so the first toggle begins the attack. The gun
	/// waits 3, and the rocket waits Random.Range(8, 14), an int from 8 to 13 because the upper
	/// bound is excluded.
	/// </summary>
	public void Fire() {
		if (!isHit && !GameConstants.isGamePaused && !GameConstants.isGameOver) {		
			isFiring=true;
			warningSign.SetActive(true);
			shootingTimer.reset ();
			shootingTimer.SetTimeDuration (3);
			if (areaType == Area.AreaType.EnemyWithBazzuka) {
				shootingTimer.SetTimeDuration (Random.Range (8, 14));
			}
			shootingTimer.StartTimer ();
			fireRate=0.1f;
		}
	}
	// Update is called once per frame
	void Update () {
		if (!isHit && !GameConstants.isGamePaused && !GameConstants.isGameOver) {

			if(displayStats){
				Debug.Log ("isFireNow:("+isFireNow+") "+"isHit:("+isHit+") "+"FireRate:("+fireRate+") "+" shootingTime:("+ shootingTimer.GetElapsedSeconds()+")" );
			}
			// This unbraced check covers the whole isStartFiring block, so an enemy with no
			// enemyWeapon never turns or fires.
			if (enemyWeapon != null)
			if (isStartFiring) {
				// Only the camera's x and z are used, with the enemy's own y, so the enemy turns
				// only about the vertical axis.
				transform.LookAt (new Vector3 (Camera.main.transform.position.x, transform.position.y, Camera.main.transform.position.z));
				// isFireNow is the phase flag. When it is false, the warning is up and the next
				// toggle starts an attack; when it is true, the next toggle ends the attack and
				// stops the timer.
				if (shootingTimer.Toggle()) {
					if(GetType()==Area.AreaType.EnemyWithGUN){
						if(isFireNow){
							isFiring=false;
							isFireNow=false;
							enemyWeaponSpark.SetActive(false);
							shootingTimer.Stop();
						}else{
							nextFire=0;
							// A burst lasts Random.Range(1, 3), which is 1 or 2.
							shootingTimer.SetTimeDuration (Random.Range (1, 3));
							shootingTimer.reset ();
							shootingTimer.StartTimer ();
							isFireNow=true;
							warningSign.SetActive(false);
						}
					}
					else if(GetType() == Area.AreaType.EnemyWithBazzuka){
						if(isFireNow){
							isFiring=false;
							isFireNow=false;
							shootingTimer.Stop();
						}else{
							// The rocket is a clone of enemyWeapon's first child, created at that
							// child's position and rotation and aimed at the player's weapon
							// object.
							GameObject rocket=(GameObject)Instantiate(enemyWeapon.GetChild(0).gameObject,enemyWeapon.GetChild(0).position,enemyWeapon.GetChild(0).rotation);
							Missile missile=rocket.GetComponent<Missile>();
							missile.setTargetObject(weapon);
							nextFire=0;
							shootingTimer.SetTimeDuration (2);
							shootingTimer.reset ();
							shootingTimer.StartTimer ();
							isFireNow=true;
							warningSign.SetActive(false);
							audio_helihit.PlayOneShot(sound_rocketLaunch);
						}
					}
				}
				
				if (isFireNow && GetType()==Area.AreaType.EnemyWithGUN) {
					// With fireRate 0.1, shots come at most once per 0.1 seconds of Time.time,
					// which is up to 10 per second.
					if (Time.time > nextFire) {
						nextFire = Time.time + fireRate;
						audio.Play ();					
						enemyWeaponSpark.SetActive (true);
						// Random.Range(0, 10) returns 0 to 9, so only a 9 deals damage, one shot
						// in ten; otherwise a fresh roll of 0 or 1 plays the metal-hit sound.
						if (Random.Range (0, 10) > 8) {
							player.DoDamage ();	
						} else if (Random.Range (0, 10) < 2) {
							audio_helihit.Play ();	
						}
					}				
				}
				
			}
			if (!isStartFiring && paths != null) {
				transform.LookAt (iTween.PointOnPath (paths, pathPercentage + 0.1f));
				iTween.PutOnPath (gameObject, paths, pathPercentage);
				// The step is per frame rather than per second, so the path takes 200 frames
				// whatever the frame time.
				pathPercentage += 0.005f;
				if (pathPercentage >= 1) {
					isStartFiring = true;
					transform.GetChild(0).animation.Play("Idle");
					Fire ();
				}
			}
		}
	}

	/// <summary>
	/// Clones the "Timer" object; Start assigns prefab_timer before it calls this.
	/// </summary>
	private Timer CreateTimer(int delay_)
	{
		GameObject prefabs = (GameObject) Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);	
		Timer t = (Timer)prefabs.GetComponent("Timer");
		t.SetTimeDuration(delay_);
		return t;
	}	
}
