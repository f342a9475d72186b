/*
 * Controls an enemy that walks its path, then stands facing the camera and attacks in timed
 * phases, with areaType choosing between gunfire and a Missile. Update advances it along paths by
 * 0.005 per frame. On arrival it plays "Idle" and calls Fire, which raises the warning sign and
 * starts shootingTimer. Later toggles of that timer alternate between attacking and stopping.
 * decreaseHealth leads straight into HitMe, which stops the timer and lets physics take the parts.
 * Its own fields hide the same-named Enemy fields, while isHit comes from Enemy.
 */
using UnityEngine;

public class EnemyWithGun : Enemy {
	/// <summary>
	/// The rigidbodies and sphere colliders cached in Start; HitMe frees the first and destroys the
	/// second.
	/// </summary>
	private Component[] components;
	private Component[] colliders;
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
		// A runtime AudioSource holds the metal-hit clip and also plays the rocket-launch sound as
		// a one-shot.
		audio_helihit = gameObject.AddComponent<AudioSource> ();
		audio_helihit.clip = sound_helihit;
		audio_helihit.playOnAwake = false;
		audio_helihit.Stop ();
		audio_helihit.loop = false;
		audio_helihit.volume = 2;
		audio_helihit.rolloffMode = AudioRolloffMode.Linear;
		prefab_timer = GameObject.FindGameObjectWithTag ("Timer");
		weapon = GameObject.Find (GameConstants.SelectedWeaponName);
		// Requires a child named "Sign" under child 0; Fire shows it and the start of an attack
		// hides it.
		warningSign = transform.GetChild (0).FindChild ("Sign").gameObject;
		components = GetComponentsInChildren<Rigidbody> ();
		colliders = GetComponentsInChildren<SphereCollider> ();
		player = weapon.GetComponent<FPS> ();
		for (int i = 0; i < components.Length; i++) {
			components[i].rigidbody.isKinematic = true;
		}
		enemyWeaponSpark.SetActive(false);
		shootingTimer = CreateTimer (1);
	}

	public Area.AreaType GetType() {
		return areaType;
	}
	/// <summary>
	/// These overrides fill this class's areaType and area fields, which Fire and Update read.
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
	/// Any call kills at once, whatever health holds.
	/// </summary>
	public override void decreaseHealth() {
		if (!isHit) {
			transform.GetChild (0).animation.Stop ();
			// The root rigidbody becomes dynamic so physics carries the body after the hit.
			transform.rigidbody.isKinematic = false;
			HitMe ();
		}
	}
	
	
	public override void SetPathPoints(Vector3[] p) {
		if (!isHit) {
			paths = p;
			gameObject.SetActive (true);
			// Sets the "Running" clip to an absolute speed of 4.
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
			// Non-kinematic parts with their sphere colliders removed fall under physics instead
			// of following the animation.
			for (int i = 0; i < components.Length; i++) {
				components [i].rigidbody.isKinematic = false;
			}
			for (int i = 0; i < colliders.Length; i++) {
				Destroy (colliders [i]);
			}
			enemyWeaponSpark.gameObject.SetActive (false);
			transform.GetChild (0).animation.Stop ();
			shootingTimer.Stop ();
			// The weapon object is destroyed only for the rocket type.
			if (GetType () == Area.AreaType.EnemyWithBazzuka) {
				Destroy (enemyWeapon.gameObject);
			}
		}
	}

	/// <summary>
	/// The warning phase lasts 3 for a gun and Random.Range(8, 14) for rockets, an int from 8 to
	/// 13.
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
			// Without braces, this check governs the whole isStartFiring block, so no enemyWeapon
			// means no turning or firing.
			if (enemyWeapon != null)
			if (isStartFiring) {
				// Aiming keeps the enemy's own y, so it only rotates about the vertical axis
				// toward the camera.
				transform.LookAt (new Vector3 (Camera.main.transform.position.x, transform.position.y, Camera.main.transform.position.z));
				// When isFireNow is false, this toggle starts an attack; when it is true, the
				// toggle ends the attack and stops the timer.
				if (shootingTimer.Toggle()) {
					if(GetType()==Area.AreaType.EnemyWithGUN){
						if(isFireNow){
							isFiring=false;
							isFireNow=false;
							enemyWeaponSpark.SetActive(false);
							shootingTimer.Stop();
						}else{
							nextFire=0;
							// Random.Range(1, 3) gives 1 or 2, since the int overload excludes the
							// upper bound.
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
							// Each rocket clones enemyWeapon's first child at its current pose and
							// targets the player's weapon object.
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
					// nextFire is reset to 0 when the burst starts, so the first shot fires at
					// once and then at most every fireRate (0.1) seconds.
					if (Time.time > nextFire) {
						nextFire = Time.time + fireRate;
						audio.Play ();					
						enemyWeaponSpark.SetActive (true);
						// A roll of 9 out of 0–9 damages the player, one shot in ten; failing
						// that, a second roll of 0 or 1 plays the metal-hit sound.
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
				// A fixed 0.005 per frame means the path is finished after 200 frames.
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
	/// Clones the "Timer" object, so prefab_timer must already be set.
	/// </summary>
	private Timer CreateTimer(int delay_)
	{
		GameObject prefabs = (GameObject) Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);	
		Timer t = (Timer)prefabs.GetComponent("Timer");
		t.SetTimeDuration(delay_);
		return t;
	}	
}
