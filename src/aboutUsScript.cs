/*
 * Handlers for an about panel's buttons. Each handler first plays the click sound if sound is on,
 * then either closes the panel and reactivates the main menu and score HUD, or opens an external
 * page in the browser. The click clip is loaded from Resources in Start, so it is in place before
 * button handlers normally run.
 */
using UnityEngine;
using UnityEngine.UI;

public class aboutUsScript : MonoBehaviour
{
	/// <summary>
	/// Both objects are reactivated by crossButtonClicked when this panel closes.
	/// </summary>
	public GameObject mainMenuData, scoreHUDData;
	private AudioClip sound_buttonClick;
	public AudioSource audio_button;

	// Use this for initialization
	void Start () {
		// Loaded once by Resources path; every button handler reuses this clip through
		// PlayButtonSound.
		sound_buttonClick = (AudioClip)Resources.Load("Sound/Button Click2", typeof(AudioClip));

	}

	public void crossButtonClicked(){
		PlayButtonSound ();
		// Deactivating this object hides the panel; the menu and HUD objects are then shown again.
		this.gameObject.SetActive (false);
		mainMenuData.SetActive (true);
		scoreHUDData.SetActive (true);
	}
	/// <summary>
	/// The social and store handlers below share one pattern: click sound, then open one fixed
	/// page.
	/// </summary>
	public void facebookButtonClicked(){
				PlayButtonSound ();
				Application.OpenURL ("http://www.social.example/ExampleStudio");
	}
	public void twitterButtonClicked(){
				PlayButtonSound ();
				Application.OpenURL ("https://microblog.example/examplestudio");
	}
	public void gPlusButtonClicked(){
				PlayButtonSound ();
				Application.OpenURL ("https://plus.example/+ExampleStudioChannel/posts");
	}
	public void youtubeButtonClicked(){
				PlayButtonSound ();
				Application.OpenURL ("https://video.example/user/examplestudio");
	}
	public void moreButtonClicked(){
				PlayButtonSound ();
				Application.OpenURL ("https://store.example/store/apps/dev?id=DEVELOPER_ID");
	}

	public void subwayVendetta(){
		PlayButtonSound ();
		Application.OpenURL("https://store.example/store/apps/details?id=com.examplestudio.vendetta.subwaycrime");
	}
	public void trainSniper()
	{
		PlayButtonSound ();
		Application.OpenURL("https://store.example/store/apps/details?id=com.examplestudio.mountain.train.sniper");
	}
	public void policeBus(){
		PlayButtonSound ();
		Application.OpenURL("https://store.example/store/apps/details?id=com.examplestudio.policeairplane.prisonertransport");
	}
	public void cityHeli()
	{
		PlayButtonSound ();
		Application.OpenURL("https://store.example/store/apps/details?id=com.examplestudio.city.helicopter.rescue.flight");
	}
	public void armyTank(){
		PlayButtonSound ();
		Application.OpenURL("https://store.example/store/apps/details?id=com.examplestudio.army.bus.driver");
	}
	private void PlayButtonSound(){
		// A stored Sound value of 0 means on; a missing key also counts as on because the default
		// passed is 0.
		if (PlayerPrefs.GetInt (myPlayerPrefs.isSound, 0) == 0) {
			audio_button.PlayOneShot (sound_buttonClick);
		}
		
	}
	
	
}
