using UnityEngine;
public class Speed : MonoBehaviour
{
    /// <summary>
    /// Holds only a tunable value; this class never reads it.
    /// </summary>
    public float speed = 0.00015f;
    // Use this for initialization
    void Start ()
    {
    
    }
}
