/*
 * Full-screen rate prompt drawn with immediate-mode GUI. The constructor loads its textures and
 * two button skins from Resources. Show and Hide only flip isShown, and OnGUI draws only when
 * called from a MonoBehaviour's OnGUI. Each button click raises its event, and subscribers decide
 * whether to hide the dialog.
 */
using UnityEngine;

public class RateUsDialog
{

    private GUISkin button_sure;
    private GUISkin button_notNow;

    private Texture2D dialog;
    private Texture2D bg_transparent;
    public bool isShown;

    private Rect rect;

    public delegate void OnClickEvent();

    public event OnClickEvent RateUs_Button_Sure_OnClick;
    public event OnClickEvent RateUs_Button_Later_OnClick;

    public RateUsDialog ()
    {
        dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_Rateus", typeof(Texture2D));
        bg_transparent = (Texture2D)Resources.Load ("bg_transparent", typeof(Texture2D));

        button_sure = (GUISkin)Resources.Load ("GUISkins/RateUs/Button_Sure", typeof(GUISkin));
        button_notNow = (GUISkin)Resources.Load ("GUISkins/RateUs/Button_NotNow", typeof(GUISkin));
        // The dialog is centred using the screen size at construction, and its size is scaled from
        // an 800x480 reference: a 400-wide texture on a 1600-wide screen gets width 800 and x 400.
        rect = new Rect ((Screen.width / 2) - Utils.getX (dialog.width) / 2f, (Screen.height / 2) - (Utils.getY (dialog.height) / 2f), Utils.getX (dialog.width), Utils.getY (dialog.height));
    }

    public void Show ()
    {
        isShown = true;
    }

    public void Hide ()
    {
        isShown = false;
    }

    public void OnGUI ()
    {
        if (isShown) {
            GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), bg_transparent);
            GUI.DrawTexture (rect, dialog);

            // The skin is switched before each button because the button, which has no label,
            // takes all its look from the current skin.
            GUI.skin = button_sure;
            if (GUI.Button (new Rect (Utils.getX (210), Utils.getY (305), Utils.getX (button_sure.button.active.background.width), Utils.getY (button_sure.button.active.background.height)), string.Empty)) {
                RateUs_Button_Sure_OnClick ();
            }

            GUI.skin = button_notNow;
            if (GUI.Button (new Rect (Utils.getX (450), Utils.getY (305), Utils.getX (button_notNow.button.active.background.width), Utils.getY (button_notNow.button.active.background.height)), string.Empty)) {
               RateUs_Button_Later_OnClick ();
            }
        }
    }
}
