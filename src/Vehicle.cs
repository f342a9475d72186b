using UnityEngine;
/**
 * Class to control the behaviors of the vehicle
 */
public class Vehicle : MonoBehaviour
{
    int damage;
    // Use this for initialization
    void Start ()
    {
    }
    
    /**
     * Method to check the damage
     * 
     */
    public bool DoDamage ()
    {
        // True only on exactly the fifth call; later calls return false.
        damage++;
        if (damage == 5)
            return true;
        else
            return false;
    }
    // Update is called once per frame
    void Update ()
    {
    }
}
