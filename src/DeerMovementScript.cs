/*
 * Walks each deer to its matching movePos at start. After startDeerRunning, and a 3-second wait,
 * it sends every object tagged Deer to its flee point at a faster speed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DeerMovementScript : MonoBehaviour {

    public Transform[] deers;
    public Vector3[] movePos;
    public Transform[] fleePoint;

    public bool doAlert;

	// Use this for initialization
	void Start () {
        StartCoroutine (startMoving(0));
	}


    /// <summary>
    /// deers and movePos are matched by index, so movePos needs at least as many entries as deers.
    /// </summary>
    IEnumerator startMoving(float delay)
    {
        yield return new WaitForSeconds(delay);
        int i = 0;
        foreach (Transform deer in deers)
        { 
            // Stops the animation on child 0 before the deer is tweened.
            deer.GetChild(0).animation.Stop ();
            Vector3 pos = movePos[i];
            // Walk time is the deer's own distance at 2 units per second.
            float dist = Vector3.Distance(deer.position, pos);
            float speed = 2;
            float time = dist / speed;
            iTween.MoveTo(deer.gameObject, iTween.Hash("position", pos, "time", time, "easetype", iTween.EaseType.linear));
            i++;
        }
    }

    void startDeerRunning()
    {
        doAlert = false;
        StartCoroutine(startRunning());
      
    }

    IEnumerator startRunning()
    {
        yield return new WaitForSeconds(3f);
        foreach (GameObject deer in GameObject.FindGameObjectsWithTag("Deer"))
        {
            Vector3 pos = fleePoint[deer.GetComponent<Enemy>().tag].position;
            float dist = Vector3.Distance(deer.transform.position, pos);
            float speed = 10;
            // At 10 units per second, a flee point 30 units away takes 3 seconds.
            float time = dist / speed;
            // iTween sends oncomplete to the animated deer by default.
            iTween.MoveTo(deer, iTween.Hash("position", pos, "time", time, "easetype", iTween.EaseType.linear, "oncomplete", "gameOver"));
        }

    }

    void gameOver()
    {
    }
}
