/*
 * Lets the user drag this object sideways, clamping world x to 25.5–29.4 with y and z fixed. Mouse
 * callbacks need a collider.
 */
using UnityEngine;

public class Scroller : MonoBehaviour
{
    Vector3 startingPoint;
    Vector3 screenPoint;
    Vector3 offset;
    public Camera cam;
    
    // Use this for initialization
    void Start ()
    {
    
    }
    
    // Update is called once per frame
    void Update ()
    {
    }
    Vector3 scanPos;
    Vector3 diff;
    void OnMouseDown()
    {
        scanPos = transform.position;
        screenPoint = cam.WorldToScreenPoint(scanPos);
        
        offset = scanPos - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }
    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = cam.ScreenToWorldPoint(curScreenPoint) + offset;
        
        transform.position = new Vector3(Mathf.Clamp(curPosition.x, 25.5f, 29.4f), transform.position.y, transform.position.z);
        // Rebuilding the offset from the clamped position makes movement follow cursor deltas, so
        // reversing at a limit responds at once.
        OnMouseDown();
    }
}
