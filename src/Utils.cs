/*
 * Static helpers that map layout values authored for a reference resolution onto the current
 * screen and report input and network state. getX, getY, percX and percY scale from an 800x480
 * reference to pixels. The multires helpers rescale horizontal values by the screen aspect
 * relative to a 960x640 layout.
 */
using UnityEngine;

public class Utils
{
    public Utils ()
    {
    }
    public static float getX (float valX)
    {
        float fac = valX / (800f);
        float valconv = fac * 100;

        // On a 1600-wide screen, 210 gives 210/800 = 0.2625, times 1600 = 420.
        return (valconv / 100) * Screen.width;

    }

    public static float getY (float valY)
    {
        float fac = valY / (480f);
        float valconv = fac * 100;
        
        return (valconv / 100) * Screen.height;
    }

    public bool isBackKeyPressed ()
    {
        // True only on the frame Escape goes down, which Unity also reports for the Android back
        // button.
        return Input.GetKeyDown (KeyCode.Escape);
    }

    public static float percX (float valX)
    {
        float fac = valX / (800f);
        float valconv = fac * 100;
        
        return ((valconv / 100) * Screen.width);
    }
    
    public static float percY (float valY)
    {
        float fac = valY / (480f);
        float valconv = fac * 100;
        
        return ((valconv / 100) * Screen.height);
    }

    public static Vector3 getVector3 (Vector3 vect)
    {
        // Only x changes: 10 on a 1920x1080 screen becomes 6 times the aspect of 1.78, about 10.7.
        vect.x = (vect.x * 480 / 800) * Screen.width / Screen.height;        
        
        return vect;
    }

    public static void makeMultiresObject (Transform obj)
    {
        float x = obj.localScale.x;
        float y = obj.localScale.y;

        x = (x * 640 / 960) * Screen.width / Screen.height;
        y = (y * 960 / 640) * Screen.width / Screen.height;       
        
        // Only the x scale and, below, the x position are written back.
        obj.localScale = new Vector3 (x, obj.localScale.y, obj.localScale.z);


        float PosX = obj.localPosition.x;
        PosX = (PosX * 640 / 960) * Screen.width / Screen.height;
        obj.localPosition = new Vector3 (PosX, obj.localPosition.y, obj.localPosition.z);
    }

    public static float getMultiObjectX (Transform obj)
    {        
        float x = obj.localScale.x;
        
        x = (x * 640 / 960) * Screen.width / Screen.height;
        
        return x;
    }
    
    public static float getMultiObjectY (Transform obj)
    {        
        float y = obj.localScale.y;
        
        y = (y * 960 / 640) * Screen.width / Screen.height;  
        
        return y;
    }

    public static float getMultiObjPosX (float x)
    {
        float PosX = x;
        PosX = (PosX * 640 / 960) * Screen.width / Screen.height;
       
        return PosX;        
    }

    public static bool isInternetConnected ()
    {
        // NotReachable gives false, while carrier or local network reachability gives true.
        return Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
        Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
    }
}
