/*
 * Steps the object one unit along its local forward each frame. While it is in contact with
 * something, it first snaps back to the last position recorded before the contact, so it holds one
 * step past that point.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour {

	public CollisionScript ()
    {

    }
    Vector3 lastPosition;
    bool isColliding;


    // Use this for initialization
    void Start ()
    {


	}

    // Update is called once per frame
    void Update()
    {

        if (!isColliding)
        {
            // Positions are recorded only while free, so the contact-time position is never
            // stored.
            lastPosition = transform.position;
        }
        else
        {
            transform.position = lastPosition;
        }
        transform.Translate(Vector3.forward);
        print(lastPosition);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (!isColliding)
        {
            isColliding = true;
        }
    }
    void OnCollisionExit(Collision collisionInfo)
    {
        if (isColliding)
        {
            isColliding = false;
        }
    }
}
