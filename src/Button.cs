/*
 * A sprite button that tests the mouse against a screen rectangle built from its sprite size.
 * While pressed, it swaps to the pressed sprite and tweens slightly larger. On release it raises
 * TouchDown_Click_Event if the pointer is inside that rectangle. Start forces landscape
 * orientation and applies Utils.makeMultiresObject before reading the rest scale. SetActive(false)
 * disables all input handling.
 */
using UnityEngine;
using System.Linq;
using System;


public class Button : MonoBehaviour {

	public Sprite texture1,texture2; //Screen Resolution
	public bool hasTexture; //Screen Resolution
	
    bool isTouchDown;
	SpriteRenderer render;
	
	/// <summary>
	/// Rest scale taken after the multiresolution adjustment; the pressed size adds 0.05 to each
	/// axis.
	/// </summary>
	float px;
	float py;
	bool isActive = true;
	
	// Use this for initialization
	void Start () {

        Screen.orientation = ScreenOrientation.LandscapeLeft;

        Utils.makeMultiresObject(transform);
        px = transform.localScale.x;
        py = transform.localScale.y;
		
		render = (SpriteRenderer)gameObject.GetComponent<SpriteRenderer>().renderer; //Screen Resolution
		
	}
	
	public event System.Action TouchDown_Click_Event;
	
	public void SetActive(bool s){
		isActive = s;
	} 
	
	public bool GetActive()
    {
        return isActive;
    }

    void Update()
    {

        if (isActive)
        {
            // Y is flipped to a top-left origin so it matches the rectangle from createRect.
            Vector2 mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); //Screen Resolution
            if (Input.GetMouseButtonDown(0))
            {
                if (createRect().Contains(mousePosition))
                {
                    isTouchDown = true;
                    if (hasTexture) //Screen Resolution
                    {
                        render.sprite = texture2;
                    }
                    iTween.ScaleTo(gameObject, iTween.Hash("x", px + 0.05f, "y", py + 0.05f, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));

                }
            }
            // While held, the button stays enlarged only if the press began on it and the pointer
            // is still inside; dragging off returns it to rest scale.
            if (Input.GetMouseButton(0))
            {

                if (createRect().Contains(mousePosition) && isTouchDown) //Screen Resolution
                {
                    if (hasTexture) //Screen Resolution
                    {
                        render.sprite = texture2;
                    }
                    iTween.ScaleTo(gameObject, iTween.Hash("x", px + 0.05f, "y", py + 0.05f, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                }
                else
                {
                    iTween.ScaleTo(gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                }

            }
            else if (Input.GetMouseButtonUp(0))
            {
                // The normal sprite is restored on every release, wherever the press began.
                if (hasTexture)
                {
                    render.sprite = texture1;
                } //Screen Resolution
                if (isTouchDown)
                {
                    isTouchDown = false;
                    iTween.ScaleTo(gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                }

                // Fires when the release is inside the rectangle, whether or not the press began
                // inside.
                if (createRect().Contains(mousePosition) && TouchDown_Click_Event != null) //Screen Resolution
                {
                    TouchDown_Click_Event();
                }

            }
        }

    }
	
	Rect createRect(){
		// Centred on the button's screen point with its size scaled through Utils; e.g. a centre
		// of (400,300), a screen height of 640 and a scaled size of 100x50 give Rect(350, 315,
		// 100, 50).
		return new Rect(Camera.main.WorldToScreenPoint(transform.position).x-(Utils.getX(render.sprite.rect.width)/2),Screen.height-Camera.main.WorldToScreenPoint(transform.position).y-(Utils.getY(render.sprite.rect.height)/2),Utils.getX(render.sprite.rect.width),Utils.getY(render.sprite.rect.height));
	}
}
