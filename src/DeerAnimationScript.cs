/*
 * Forwards animation events from this child object to the Enemy on its parent, and ignores them if
 * there is none.
 */
using UnityEngine;

public class DeerAnimationScript : MonoBehaviour {
    Enemy deer;
	// Use this for initialization
	void Start ()
    {
        deer = transform.parent.GetComponent<Enemy>();
	}
	
	
    public void DeerAnimationEvent(int animIndex)
    {
        if (deer != null)
        {
            deer.DeerAnimationEvent(animIndex);
        }
    }

}
