/*
 * Moves a deer-style target along an iTween path, reacts when it is shot, and keeps its animation
 * speed in step with the global pause, slow-motion and game-over flags in GameConstants. Start
 * caches the child-0 body, the player's FPS from the selected weapon object, and the head-shot and
 * body-shot sounds under "Sounds". Update then moves the body along paths until isHit is set.
 * HitMe counts the kill once, stores the kill total, switches to a death clip and plays the shot
 * feedback later through playSoundAndShowText, while isBulletHit makes Update hold the body where
 * it was hit.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {
	public enum CurrentAnimation { RunLoop, IdleAnimation1, IdleAnimation2, Eating, Walk, Idle };
	public float fireRate = 0.1f;
	protected Component[] bodyParticles;
	protected Component[] col;
	protected Area _area;
	protected FPS player;
	public GameObject weapon;
	public bool isHeadshotLocked;
	public bool displayStats;
	public bool isHit = false;
	public bool isHitInHead = false;
	protected float _time;
	/// <summary>
	/// Position along paths as a fraction from 0 to 1, passed to iTween.PutOnPath by Update.
	/// </summary>
	private float pathPercentage = 0.0f;
	public int pathNo_ = 0;
	public Vector3[] paths;
	protected GameObject prefab_timer;
	protected Timer delayTimer;
	protected AudioClip sound_fire;
	protected AudioSource bulletHitSound;
	/// <summary>
	/// health starts at 6 and is lowered by decreaseHealth; subPathNum is the index of the next
	/// point moveDeer sends the object to.
	/// </summary>
	protected int health = 6, subPathNum;
	protected Area.AreaType areaType;
	private Vector3[] selectedPath;
	public float speed = 0.0015f;
	private int pointCount = 6;
	private float pathLength = 20, pointDeviation = 3;
	private bool wasPaused;
	/// <summary>
	/// Once set by a hit or by DeerAnimationEvent, Update pins the child-0 body at deerPos every
	/// frame.
	/// </summary>
	bool isBulletHit = false;
	Transform deer;
	Vector3 deerPos;
	public Enemy.CurrentAnimation currentAnimation_;
	public int tag;
	public string animationName;
	GameObject sounds;
	AudioSource headShotSound, bodyShotSound;
	// Use this for initialization
	void Start () {
		// Child 0 is the animated body that the hit, death and speed code all work on; child 1 is
		// the camera that EnableEnemyCamera turns on.
		deer = transform.GetChild (0);
		prefab_timer = GameObject.FindGameObjectWithTag ("Timer");
		// An object named GameConstants.SelectedWeaponName must exist in the scene, since its FPS
		// component is read on the next line.
		weapon = GameObject.Find(GameConstants.SelectedWeaponName);
		player = weapon.GetComponent<FPS>();
		bodyParticles = GetComponentsInChildren<Rigidbody>();
		col = GetComponentsInChildren<SphereCollider>();
		// Every rigidbody under the object starts kinematic, so physics does not move the parts
		// while the animation drives them.
		for (int i=0; i < bodyParticles.Length; i++)
		{
			bodyParticles[i].rigidbody.isKinematic = true;
		}
		// CreateTimer clones prefab_timer, so the lookup above has to run first.
		delayTimer = CreateTimer(1);
		// RunLoop is set back to normal speed before it plays; SetPathPoints lowers this speed by
		// 0.3 on each call.
		if (currentAnimation_ == CurrentAnimation.RunLoop) {
			transform.GetChild (0).animation ["RunLoop"].speed = 1;
		}
		transform.GetChild (0).animation.Play (currentAnimation_.ToString ());
		// HitMe reads animationName to choose its death branch.
		animationName = currentAnimation_.ToString ();
		sounds = GameObject.Find ("Sounds");
		// The first and second children of "Sounds" are taken as the head-shot and body-shot
		// sources that playSoundAndShowText plays.
		headShotSound = sounds.transform.GetChild (0).audio;
		bodyShotSound = sounds.transform.GetChild (1).audio;
	}
	public string GetAnimation(){
		return transform.GetChild (0).animation.clip.name;
	}
	 private Vector3[] path;
	private Vector3 rootPosition;
	void OnDrawGizmos(){
		if(path!=null && path.Length>0)
		{
			iTween.DrawPath(path);
		}
	}
	void PlaceCharacter(){
		RaycastHit hitInfo = new RaycastHit();
		if (Physics.Raycast(transform.GetChild(0).position, Vector3.down, out hitInfo))
		{
		}
	}
	public void EnableEnemyCamera(){
		transform.GetChild (1).gameObject.SetActive (true);
	}
	/// <summary>
	/// The isHit guard makes repeated hits count only once, so the kill total rises by one per
	/// enemy.
	/// </summary>
	public virtual void HitMe(){
		if (!isHit) {
			isHit = true;
			GameConstants.totalKills++;
			PlayerPrefs.SetInt ("TotalKills", GameConstants.totalKills);
			PlayerPrefs.Save ();
			player.SetTotalKills (GameConstants.totalKills);

			Debug.Log ("Animation Name   " + transform.GetChild (0).animation.clip.name);
			// A stored isSound value of 0 is the case that plays audio, here and in
			// playSoundAndShowText.
			if (PlayerPrefs.GetInt (myPlayerPrefs.isSound) == 0) {
				audio.Play();
			}
			// Running or jumping targets are mirrored on x by negating localScale.x and switch
			// straight to a death clip; other states stop and play "Death" 0.1 seconds later
			// through runDeathAnim.
			if (animationName == "RunLoop" || animationName == "Jump") {
				// deerPos is captured before the animation stops, and Update keeps the body at
				// this point from then on.
				deerPos = transform.GetChild (0).position;
				GameConstants.isSlowMotionBullet = false;

				transform.GetChild (0).animation.Stop ();
				transform.GetChild (0).localScale = new Vector3 (-transform.GetChild (0).transform.localScale.x,
				                                                transform.GetChild (0).transform.localScale.y,
				                                                transform.GetChild (0).transform.localScale.z);
				if (Application.loadedLevelName.Equals ("Level21") || Application.loadedLevelName.Equals ("Level22") ||
				    Application.loadedLevelName.Equals ("Level23") || Application.loadedLevelName.Equals ("Level24") ||
				    Application.loadedLevelName.Equals ("Level25"))
				{
					transform.GetChild (0).animation.Play ("Death");
					animationName = "Death";
				} else {
					transform.GetChild (0).animation.Play ("run_death");
					animationName = "run_death";
				}
				isBulletHit = true;
				if (!GameConstants.wasHeadShot) {
					if (!Application.loadedLevelName.Equals ("Level21") && !Application.loadedLevelName.Equals ("Level22") && 
					    !Application.loadedLevelName.Equals ("Level23") && !Application.loadedLevelName.Equals ("Level24") && 
					    !Application.loadedLevelName.Equals ("Level25")) {

						GameObject redDeer = transform.GetChild (0).FindChild ("RedDeer").gameObject;
						redDeer.transform.renderer.material.mainTexture = (Texture)Resources.Load ("Images/deerwounded", typeof(Texture));
					}
					GameConstants.wasHeadShot = false;
				}
			} else {
				deerPos = transform.GetChild (0).position;
				GameConstants.isSlowMotionBullet = false;

				transform.GetChild (0).animation.Stop ();
				isBulletHit = true;
				// Level21 to Level25 have no RedDeer child, so there is no texture to swap.
				if (!GameConstants.wasHeadShot && transform.GetChild (0).FindChild ("RedDeer") != null) {
					GameObject redDeer = transform.GetChild (0).FindChild ("RedDeer").gameObject;
					redDeer.transform.renderer.material.mainTexture = (Texture)Resources.Load ("Images/deerwounded", typeof(Texture));
					GameConstants.wasHeadShot = false;
				}
				StartCoroutine (runDeathAnim ());
			}
			// The shot feedback runs half a second after the hit, so the death clip has already
			// started.
			Invoke ("playSoundAndShowText", 0.5f);
		}
	}
	void playSoundAndShowText(){
		// A missing "isHeadShot" preference defaults to 0 and so counts as a body shot.
		if (PlayerPrefs.GetInt ("isHeadShot", 0) == 0) {
			player.enableBodyShot ();
			if (PlayerPrefs.GetInt (myPlayerPrefs.isSound) == 0) {
				bodyShotSound.Play ();
			}
		} else {
			player.enableHeadShot ();
			if (PlayerPrefs.GetInt (myPlayerPrefs.isSound) == 0) {
				headShotSound.Play ();
			}
		}
	}
	IEnumerator runDeathAnim(){
		yield return new WaitForSeconds(0.1f);
		transform.GetChild(0).animation.Play("Death");
		animationName = "death";
	}
	/// <summary>
	/// Animation events pass 1 or 2, and both stop the body where it stands and play "Death"; any
	/// other value does nothing.
	/// </summary>
	public void DeerAnimationEvent(int animIndex){
		if (animIndex == 1) {
			deerPos = transform.GetChild (0).position;
			GameConstants.isSlowMotionBullet = false;
			
			transform.GetChild (0).animation.Stop ();
			transform.GetChild (0).animation.Play ("Death");
			isBulletHit = true;
		} else if (animIndex == 2) {
			GameConstants.isSlowMotionBullet = false;
			deerPos = transform.GetChild (0).position;
			transform.GetChild (0).animation.Stop ();
			transform.GetChild (0).animation.Play ("Death");
			isBulletHit = true;
		}
	}
	// Update is called once per frame
	void Update () {	
		// The first branch moves the target only while it is alive and play is active. The else-if
		// chain is ordered, so pause wins over slow motion, slow motion wins over game over, and
		// every other case runs clips at speed 1.
		if (!isHit && !GameConstants.isGamePaused && !GameConstants.isGameOver && GameConstants.isFireEnabled && !GameConstants.isShowingObjective) {
            if (currentAnimation_ == CurrentAnimation.RunLoop)
            {
                    transform.LookAt(iTween.PointOnPath(paths, pathPercentage + 0.1f));
                    iTween.PutOnPath(gameObject, paths, pathPercentage);
                    // speed is a fraction of the path per second, so at 0.0015 a full run takes 1
                    // / 0.0015 ≈ 667 seconds of active play.
                    pathPercentage += speed * Time.deltaTime;
                    // At the end the fraction is clamped and isHit is set, which stops further
                    // movement without counting a kill.
                    if (pathPercentage >= 1)
                    {
                        pathPercentage = 1.0f;
                        isHit = true;
                    }
            }
            // wasPaused brings the clips back to speed 1 once, on the first active frame after a
            // pause.
            if (wasPaused)
            {
                wasPaused = false;
                foreach (AnimationState state in transform.GetChild(0).animation)
                {
                    state.speed = 1;
                }
            }
			PlaceCharacter();
		}
		else if (!GameConstants.isShowingObjective && GameConstants.isFireEnabled && GameConstants.isGamePaused)
		{
                foreach (AnimationState state in transform.GetChild(0).animation)
                {
                    state.speed = 0;
                }
                wasPaused = true;
		}
		else if (GameConstants.isSlowMotionBullet) {
                foreach (AnimationState state in transform.GetChild(0).animation)
                {
                    state.speed = 0.1f;
                }
		} else if (GameConstants.isGameOver) {
                foreach (AnimationState state in transform.GetChild(0).animation)
                {
                    state.speed = 0;
                }
		}else{
                foreach (AnimationState state in transform.GetChild(0).animation)
                {
                    state.speed = 1;
                }
		}
		// Turning off collisions and gravity and rewriting the position each frame holds the dead
		// body at deerPos.
		if (isBulletHit) {
			GameObject deerBody=transform.GetChild(0).gameObject;
			deerBody.rigidbody.detectCollisions=false;
			deerBody.rigidbody.useGravity=false;
			deerBody.transform.position=deerPos;
		}
	}

	/// <summary>
	/// Sets every clip on every Enemy's body back to speed 1.
	/// </summary>
	public static void resumeAnimations(){
		foreach (Enemy enemy in FindObjectsOfType<Enemy> ()) {
			// The helicopters run their own Start, so they have no deer body.
			if (enemy.deer != null) {
				foreach (AnimationState state in enemy.deer.animation) {
					state.speed = 1;
				}
			}
		}
	}

	/// <summary>
	/// Each call tweens to paths[subPathNum] at speed 10 and names moveDeer as oncomplete, so the
	/// calls chain. With 5 points the tweens go to paths[0] through paths[3], and the tween to
	/// paths[3] (count - 2) calls destroyDeer instead.
	/// </summary>
	public void moveDeer(){
		int count=paths.Length;
		print ("path size is "+count);
		string methodName="moveDeer";
		if (subPathNum == count - 2) {
			methodName="destroyDeer";
		}
		Vector3 point = paths [subPathNum];
		subPathNum++;
		iTween.MoveTo(gameObject, iTween.Hash("position",point,"speed",10f,"easetype",iTween.EaseType.linear,"oncomplete",methodName,"oncompletetarget",gameObject));
	}
	public void destroyDeer(){
		Destroy (this.gameObject, 0f);
	}
	/// <summary>
	/// Hides System.Object.GetType() and returns the area type stored by SetType.
	/// </summary>
	public Area.AreaType GetType() {
		return areaType;
	}
	public virtual void SetType(Area.AreaType t) {
		this.areaType = t;
	}
	public virtual void SetArea(Area a) {
		this._area = a;
	}
	public Area GetArea() {
		return _area;
	}
	public void SetPlayer(FPS p) {
		this.player = p;
	}
	public FPS GetPlayer() {
		return player;
	}
	
	public virtual int GetHealth() {
		return health;
	}
	
	/// <summary>
	/// Each call subtracts the selected weapon's kill power, but only before the hit; nothing here
	/// acts when health reaches zero.
	/// </summary>
	public virtual void decreaseHealth() {
        if (!isHit)
        {
            health -= GameConstants.SelectedWeaponKillPower;
        }
	}
	
	
	/// <summary>
	/// Paths are accepted only before the hit, and each call lowers the RunLoop speed by another
	/// 0.3.
	/// </summary>
	public virtual void SetPathPoints(Vector3[] p) {
        if (!isHit)
        {
            paths = p;
			gameObject.SetActive (true);
			transform.GetChild (0).animation ["RunLoop"].speed -= 0.3f;
        }
	}
	
	public virtual void SetPathNo(int pno) {
		this.pathNo_ = pno;
	}
	
	public virtual int GetPathNo() {
		return pathNo_;
	}	
	
	public void Pause() {		
	}
	
	public void Resume() {
	}
	
	/// <summary>
	/// Clones the object tagged "Timer" at the origin and sets its duration to delay_.
	/// </summary>
	private Timer CreateTimer(int delay_)
	{
		GameObject prefabs = (GameObject) Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);	
		Timer t = (Timer)prefabs.GetComponent("Timer");
		t.SetTimeDuration(delay_);
		return t;
	}

}
