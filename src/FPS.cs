using UnityEngine;

/// <summary>
/// The player's weapon: shoots what is pressed on, keeps the kill count and takes the enemies'
/// damage through its Vehicle.
/// </summary>
public class FPS : MonoBehaviour {
	public GameObject bullet;
	public TextMesh killsText;
	public GameObject headShotHUD, bodyShotHUD;
	public Vehicle vehicle;

	void Start () {
		GameConstants.totalKills = PlayerPrefs.GetInt ("TotalKills", 0);
		SetTotalKills (GameConstants.totalKills);
		SetFireEnable (true);
		foreach (Area area in FindObjectsOfType<Area> ()) {
			area.SetPlayer (this);
		}
	}

	void Update () {
		if (Input.GetMouseButtonDown (0) && GameConstants.isFireEnabled && !GameConstants.isGamePaused && !GameConstants.isGameOver) {
			RaycastHit hit;
			if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit)) {
				Enemy enemy = hit.collider.transform.root.GetComponent<Enemy> ();
				if (enemy != null && !enemy.isHit) {
					// The head collider sends the slow-motion bullet; Bullet reports the kill.
					if (hit.collider.tag == "DeerCollider") {
						GameConstants.wasHeadShot = true;
						PlayerPrefs.SetInt ("isHeadShot", 1);
						GameConstants.isSlowMotionBullet = true;
						SetFireEnable (false);
						GameObject go = (GameObject)Instantiate (bullet, transform.position, transform.rotation);
						Bullet b = go.GetComponent<Bullet> ();
						b.setTargetObject (hit.collider.gameObject);
						b.showCamera ();
					} else {
						GameConstants.wasHeadShot = false;
						PlayerPrefs.SetInt ("isHeadShot", 0);
						enemy.decreaseHealth ();
						if (enemy.GetHealth () <= 0) {
							enemy.HitMe ();
						}
					}
				}
			}
		}
	}

	public void SetTotalKills (int kills) {
		killsText.text = kills + string.Empty;
	}

	public void SetFireEnable (bool s) {
		GameConstants.isFireEnabled = s;
	}

	public void enableHeadShot () {
		headShotHUD.SetActive (true);
	}

	public void enableBodyShot () {
		bodyShotHUD.SetActive (true);
	}

	/// <summary>
	/// The Vehicle answers true on its fifth hit, which ends the game.
	/// </summary>
	public void DoDamage () {
		if (vehicle.DoDamage ()) {
			Debug.Log ("Vehicle destroyed");
			GameConstants.isGameOver = true;
		}
	}

	public void MissionSuccessfull () {
		GameConstants.isGameOver = true;
		PlayerPrefs.SetInt ("unlockedlevels", PlayerPrefs.GetInt ("unlockedlevels", 1) + 1);
		PlayerPrefs.Save ();
		Debug.Log ("Mission successful");
	}
}
