using UnityEngine;

public class DeerAnimator : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Kinematic so physics forces do not move the deer; movement comes from scripts.
        gameObject.rigidbody.isKinematic = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
