using UnityEngine;

/// <summary>
/// At Start, collects the world positions of pathObject's children as waypoints in child order.
/// </summary>
public class CustomPath : MonoBehaviour {
    public Vector3[] paths;
    /// <summary>
    /// Passed by ref so that Spline.MoveOnPath can advance progress along the path between frames.
    /// </summary>
    float t;

    public GameObject pathObject;

	// Use this for initialization
	void Start () {
        paths = new Vector3[pathObject.transform.childCount];
        for (int i = 0; i < pathObject.transform.childCount; i++)
        {
            Debug.Log (pathObject.transform.GetChild(i).position);
            paths[i] = pathObject.transform.GetChild(i).position;
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Each frame moves the object along a spline through the waypoints.
        transform.position = Spline.MoveOnPath((Spline.Path)paths, transform.position, ref t,40, 100, EasingType.Linear, false, false);
	}
}
