/*
 * MonoBehaviour offering DeerAnimationEvent, an int-indexed method that animation events can call
 * by name.
 */
using UnityEngine;

public class WeaponAnimationScript : MonoBehaviour
{
    
    FPS deer;
    // Use this for initialization
    void Start ()
    {
    
    }
    
    #region deer functions
    
    public void DeerAnimationEvent (int animIndex)
    {
        
    }
    #endregion
    
}
