using UnityEngine;

/// <summary>
/// Owns the menu's RateUsDialog: forwards OnGUI to it, shows it on request and prints which of its
/// buttons was pressed, since no script of the game listens to them.
/// </summary>
public class RateUsOwner : MonoBehaviour {
	RateUsDialog dialog;

	void Start () {
		dialog = new RateUsDialog ();
		dialog.RateUs_Button_Sure_OnClick += () => Debug.Log ("RateUs_Button_Sure_OnClick");
		dialog.RateUs_Button_Later_OnClick += () => Debug.Log ("RateUs_Button_Later_OnClick");
	}

	public void Show () {
		dialog.Show ();
	}

	void OnGUI () {
		dialog.OnGUI ();
	}
}
