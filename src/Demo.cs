/*
 * Draws a background texture at the top-left and a button texture 80 units to its right on each
 * GUI pass, with sizes scaled through Utils.getX and getY.
 */
using UnityEngine;


public class Demo : MonoBehaviour {
	
	public Texture2D background, button;
	
	// Use this for initialization
	void Start () {
	

	}
	
	void OnGUI(){
		GUI.DrawTexture(new Rect(0,0,Utils.getX(background.width),Utils.getY(background.height)),background);
		GUI.DrawTexture(new Rect(Utils.getX(80),0,Utils.getX(button.width),Utils.getY(button.height)),button);
	}
	
	
}
