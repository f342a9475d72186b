using UnityEngine;

public class WeaponRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns one degree per frame about world Y; at 60 fps that is 60°/s.
        transform.Rotate(0,1,0,Space.World);
	}
}
