using UnityEngine;
using System;

/// <summary>
/// Keeps the object on the target's x and z at its own current height and facing the target.
/// </summary>
public class SmoothFollow : MonoBehaviour {
    // The target transform

    public Transform target;

    // The distance in the x-z plane to the target
    public float distance = 10.0f;

    // the height we want the camera to be above the target

    public float height = 5.0f;

    public float heightDamping = 2.0f;

    public float rotationDamping = 3.0f;
    public float X=0;
    public float Y=0;

    public void SetTarget(Transform target_)
    {
        target = target_;
        // Snaps straight to the target so the first LateUpdate starts from its position.
        transform.position = target.position;
    }


    /// <summary>
    /// LateUpdate runs after the target has moved this frame, avoiding a one-frame lag.
    /// </summary>
    void LateUpdate()
    {
        // Early out if we don't have a target

        if (!target)
        {
            return;
        }

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y+X;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Convert the angle into a rotation

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        transform.position = target.position;

        // Set the height of the camera

        transform.position = new Vector3(transform.position.x, currentHeight,transform.position.z);


        // Always look at the target
        transform.LookAt(target);
        
    }
}
