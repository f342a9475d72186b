/*
 * Each frame, copies the target's world position onto this object and, if faceForward is set, its
 * forward direction too. SetTarget can switch targets at runtime.
 */
using UnityEngine;
using System;


public class FollowTransform : MonoBehaviour {
    
    public Transform targetTransform;
    public bool faceForward;
    Transform thisTransform;

	// Use this for initialization
	void Start () {
        thisTransform = transform;
	}
    
    public void SetTarget(Transform obj)
    {
        Debug.Log("Assigning Object");
        targetTransform = obj;
    }
	
	// Update is called once per frame
	void Update () {

        // Nothing happens until Start has cached the transform and a target has been set.
        if (thisTransform != null && targetTransform != null)
        {
            thisTransform.position = targetTransform.position;

            if (faceForward == true)
            {
                thisTransform.forward = targetTransform.forward;
            }
        }
	}
}
