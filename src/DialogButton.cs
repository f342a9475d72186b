/*
 * A HUD sprite button that detects presses by raycasting from a camera, so it needs a collider.
 * While held it shows texture2 and shrinks by offsetX and offsetY. A release over the same
 * collider raises TouchDown_Click_Event with this GameObject. Start forces landscape orientation
 * and finds the HUDCamera-tagged camera if none is assigned. It can also stretch width and x
 * position to the device aspect ratio before reading the rest scale. SetActive(false) stops all
 * input handling, while SetDisable only blocks the press visuals and the click still fires. Normal
 * and Selected let other code set the sprite directly.
 */
using UnityEngine;
using System;


public class DialogButton : MonoBehaviour {

    public Sprite texture1, texture2; //Screen Resolution
    /// <summary>
    /// Subtracted from the rest scale while pressed, so a scale of 2 shrinks to 1.5 with the
    /// defaults.
    /// </summary>
    public float offsetX = 0.5f;
    public float offsetY = 0.5f;
	public bool hasTexture; //Screen Resolution
    bool isTouchDown;
    bool disabled;

    public bool MultiresPosition = true;
    public bool MultiresScale = true;
	
	/// <summary>
	/// Reference resolution that makeMultiresolution scales from; a 960x640 device leaves the
	/// object unchanged.
	/// </summary>
	public int DefaultScreenHeight=640;
	public int DefaultScreenWidth=960;
	
	SpriteRenderer render;
	
	float px;
	float py;
	bool isActive=true;

    public Camera cam;
    /// <summary>
    /// The transform hit when the press began; it is set only when the ray hits this collider and
    /// cleared after each release.
    /// </summary>
    Transform selected;

    public int Tagging;

    // Use this for initialization
    void Start () {

        Screen.orientation = ScreenOrientation.LandscapeLeft;

        if (cam == null)
        {
            cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
        }

        // Picks the scale and position flags from the two public switches; with both off, no
        // adjustment is made.
        if (MultiresScale == true && MultiresPosition == true)
        {
            makeMultiresolution(true, true);
        }
        else if (MultiresPosition == true)
        {
            makeMultiresolution(false, true);
        }
        else if (MultiresScale == true)
        {
            makeMultiresolution(true, false);
        }

        // Read after makeMultiresolution, so the rest scale already includes any aspect
        // adjustment.
        px = transform.localScale.x;
        py = transform.localScale.y;

        render = (SpriteRenderer)gameObject.GetComponent<SpriteRenderer>().renderer; //Screen Resolution

    }

    public event System.Action<GameObject> TouchDown_Click_Event;

    public void SetActive(bool s)
    {
        isActive = s;
    }

    public bool GetActive()
    {
        return isActive;
    }


    public void SetDisable(bool s)
    {
        disabled = s;
    }

    public bool isDisabled()
    {
        return disabled;
    }

    public void Normal()
    {
        if (hasTexture) //Screen Resolution
        {
            render.sprite = texture1;
        }
    }

    public void Selected()
    {
        if (hasTexture) //Screen Resolution
        {
            render.sprite = texture2;
        }
    }

    void Update()
    {

        if (isActive)
        {

            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            Vector2 mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); //Screen Resolution
            if (Input.GetMouseButtonDown(0))
            {
                // Presses beyond 100 units along the ray are ignored.
                if (Physics.Raycast(ray, out hit, 100))
                {
                    if (hit.collider.transform == transform) { 
                        selected = transform;
                        isTouchDown = true;
                        if (disabled == false)
                        {
                            if (hasTexture) //Screen Resolution
                            {
                                render.sprite = texture2;
                            }
                            iTween.ScaleTo(gameObject, iTween.Hash("x", px - offsetX, "y",
                                py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                        }
                    }
                }
               
            }
            if (Input.GetMouseButton(0))
            {
                if (selected != null && disabled == false)
                {
                    // The held-state visuals refresh only while the ray still hits the transform
                    // that was pressed.
                    if (Physics.Raycast(ray, out hit, 100) && selected == hit.collider.transform)
                    {
                        if (isTouchDown)
                        {
                            if (hasTexture) //Screen Resolution
                            {
                                render.sprite = texture2;
                            }
                            iTween.ScaleTo(gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                        }
                        else
                        {
                            iTween.ScaleTo(gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                        }
                    }
                }

            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (selected != null)
                {
                    if (isTouchDown)
                    {
                        isTouchDown = false;
                        if (disabled == false)
                        {
                            iTween.ScaleTo(gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));

                            if (hasTexture)
                            { render.sprite = texture1; } //Screen Resolution
                        }

                    }
                    // A click needs the release ray to hit the same transform that was pressed.
                    if (Physics.Raycast(ray, out hit, 100) && TouchDown_Click_Event != null && selected == hit.collider.transform)
                    {
                        TouchDown_Click_Event(gameObject);
                    }

                    selected = null;
                }
            }
        }

    }

    Rect createRect()
    {
        // Centred on this object's screen point, with the offset taken from sprite.rect and the
        // size taken from sprite.textureRect.
        return new Rect(cam.WorldToScreenPoint(transform.position).x - (Utils.getX(render.sprite.rect.width) / 2), Screen.height - cam.WorldToScreenPoint(transform.position).y - (Utils.getY(render.sprite.rect.height) / 2), Utils.getX(render.sprite.textureRect.width), Utils.getY(render.sprite.textureRect.height));
    }


    public void makeMultiresolution(bool MultiresScale, bool MultiresPosition)
    {
        float deviceWidth = Screen.width;
        float deviceHeight = Screen.height;

        float defaultWidth = transform.localScale.x;
        float defaultHeight = transform.localScale.y;

        // The factor is (640/960) * device aspect; on 1136x640 that is 0.667 * 1.775 = 1.183, so
        // an x scale of 3 becomes 3.55.
        float px = defaultWidth * DefaultScreenHeight / DefaultScreenWidth * deviceWidth / deviceHeight;
        float py = defaultHeight * DefaultScreenWidth / DefaultScreenHeight * deviceWidth / deviceHeight;

        // Only the x scale changes; y and z stay as they are.
        if (MultiresScale == true)
        {
            transform.localScale = new Vector3(px,
                                              transform.localScale.y,
                                              transform.localScale.z);
        }

        if (MultiresPosition == true)
        {
            // The x position uses the same factor, which spreads elements horizontally on wider
            // screens.
            float positionX = transform.localPosition.x * DefaultScreenHeight / DefaultScreenWidth * deviceWidth / deviceHeight;

            transform.localPosition = new Vector3(positionX,
                                                    transform.localPosition.y,
                                                    transform.localPosition.z);
        }
    }
}
