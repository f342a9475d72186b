using UnityEngine;

/// <summary>
/// Rocket that flies at its target and damages the player's weapon when it gets there.
/// </summary>
public class Missile : MonoBehaviour {
	public float speed = 20;
	GameObject target;

	public void setTargetObject (GameObject obj) {
		target = obj;
	}

	void Update () {
		if (target && !GameConstants.isGamePaused && !GameConstants.isGameOver) {
			transform.LookAt (target.transform);
			transform.Translate (0, 0, speed * Time.deltaTime);
			if (Vector3.Distance (transform.position, target.transform.position) < 1) {
				target.GetComponent<FPS> ().DoDamage ();
				Destroy (gameObject);
			}
		}
	}
}
