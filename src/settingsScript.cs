/*
 * Settings panel that toggles music and sound, starts two in-app purchases and opens a rate-us
 * page. Awake sets the on/off images from stored prefs, OnEnable hides purchase buttons already
 * bought, and Start loads the click clip. A purchase is started through
 * PELDERIXInAppPurchases.PurchaseItem, passing this object, which implements the success and
 * cancel callbacks; PurchaseSuccessful records the matching unlock in PlayerPrefs and hides its
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

public class settingsScript : MonoBehaviour, IGSSInAppPurchases {

	public GameObject mainMenuData, scoreHUDData;
	public AudioSource gamePlaySoundSource, environmentSoundSource;
	private AudioClip sound_buttonClick;
	public AudioSource audio_button;
	public GameObject musicOnImage, musicOffImage;
	public GameObject soundOnImage, soundOffImage;
	
	public  GameObject removeAdsButton, unlockAllButton;
	
	/// <summary>
	/// Canceling changes nothing: prefs and buttons stay as they were.
	/// </summary>
	public void PurchaseCanceled (string sku)
	{
		
	}
	/// <summary>
	/// Stored 0 or a missing key means on, so on a first run both on images show.
	/// </summary>
	void Awake(){
		if (PlayerPrefs.GetInt (myPlayerPrefs.isMusic, 0) == 0) {
			musicOnImage.GetComponent<Image> ().enabled = true;
			musicOffImage.GetComponent<Image> ().enabled = false;
		} else {
			musicOnImage.GetComponent<Image> ().enabled = false;
			musicOffImage.GetComponent<Image> ().enabled = true;
		}
		if (PlayerPrefs.GetInt (myPlayerPrefs.isSound, 0) == 0) {
			soundOnImage.GetComponent<Image> ().enabled = true;
			soundOffImage.GetComponent<Image> ().enabled = false;
		} else {
			soundOnImage.GetComponent<Image> ().enabled = false;
			soundOffImage.GetComponent<Image> ().enabled = true;
		}
	}

	/// <summary>
	/// Runs each time the panel is shown, so buttons stay hidden after a purchase made in an
	/// earlier session.
	/// </summary>
	void OnEnable ()
	{
        if (PlayerPrefs.GetInt ("removeAds", 0) == 1) {
			removeAdsButton.SetActive (false);
		}
		// "unlock_all" is written only by unlockAll30Off, not through a myPlayerPrefs key.
		if (PlayerPrefs.GetInt ("unlock_all", 0) == 1) {
			unlockAllButton.SetActive (false);
		}
    }

    void Start ()
	{
		sound_buttonClick = (AudioClip)Resources.Load ("Sound/Button Click2", typeof(AudioClip));
	}
	
	public void crossButtonClicked ()
	{
		PlayButtonSound ();
		this.gameObject.SetActive (false);
		mainMenuData.SetActive (true);
		scoreHUDData.SetActive (true);
	}
	
	/// <summary>
	/// no is 0 to turn music on and any other value to turn it off; the value is saved and both
	/// sources are started or stopped to match.
	/// </summary>
	public void setMusic (int no)
	{
		if (PlayerPrefs.GetInt (myPlayerPrefs.isSound, 0) == 0) {
			PlayButtonSound ();
		}
		if (no == 0) {
			PlayerPrefs.SetInt (myPlayerPrefs.isMusic, no);
			gamePlaySoundSource.Play ();
			environmentSoundSource.Play ();
			musicOnImage.GetComponent<Image> ().enabled = true;
			musicOffImage.GetComponent<Image> ().enabled = false;
		} else {
			PlayerPrefs.SetInt (myPlayerPrefs.isMusic, no);
			gamePlaySoundSource.Stop ();
			environmentSoundSource.Stop ();
			musicOnImage.GetComponent<Image> ().enabled = false;
			musicOffImage.GetComponent<Image> ().enabled = true;
		}
	}

	/// <summary>
	/// The click check reads the Sound value before it is changed: going from off (1) to
	/// setSound(0) reads 1 and plays no click, while turning sound off from on still clicks.
	/// </summary>
	public void setSound (int no)
	{
		if (PlayerPrefs.GetInt (myPlayerPrefs.isSound, 0) == 0) {
			PlayButtonSound ();
		}
		if (no == 0) {
			PlayerPrefs.SetInt (myPlayerPrefs.isSound, no);
			soundOnImage.GetComponent<Image> ().enabled = true;
			soundOffImage.GetComponent<Image> ().enabled = false;
		} else {
			PlayerPrefs.SetInt (myPlayerPrefs.isSound, no);
			soundOnImage.GetComponent<Image> ().enabled = false;
			soundOffImage.GetComponent<Image> ().enabled = true;
		}
	}
	
	
	public void removeAdsButtonClicked ()
	{
		PlayButtonSound ();

		handlerIAPItem ("com.sniper.deer.hunting.removeads");


	}

	public void unlockAll30ButtonClicked ()
	{
		PlayButtonSound ();
		
		handlerIAPItem ("com.sniper.deer.hunting.unlockall30off");
		
	}
	
	
	
	/// <summary>
	/// Product IDs are matched by exact string; unmatched IDs only produce the first log line, and
	/// a null productId would throw at Equals.
	/// </summary>
	public void PurchaseSuccessful (string productId)
	{
		Debug.Log ("PurchaseSuccessful => " + productId);
		if (productId.Equals ("com.sniper.deer.hunting.removeads")) {
			PlayerPrefs.SetInt ("removeAds", 1);
			removeAdsButton.SetActive (false);
			ConsoliPELDERIXUtills.removeAds ();
			Debug.Log ("PurchaseSuccessful => RemoveAds");
		} else if (productId.Equals ("com.sniper.deer.hunting.unlockall30off")) {
			Debug.Log ("PurchaseSuccessful => unlockAll30%");
			unlockAll30Off ();
		}
		
	}
	
	/// <summary>
	/// this is passed as the IGSSInAppPurchases receiver for the purchase outcome.
	/// </summary>
	public void handlerIAPItem (string id)
	{
		PELDERIXInAppPurchases.PurchaseItem (id, this);
	}
	private void unlockAll30Off ()
	{
		// Sets weapon0 through weapon4 to 1, then marks unlock_all; PlayerPrefs.Save writes the
		// prefs out at once instead of waiting for the application to quit.
		for (int i=0; i<5; i++) {
			PlayerPrefs.SetInt ("weapon" + i, 1);
		}
		PlayerPrefs.SetInt ("unlock_all", 1);
		PlayerPrefs.Save ();
		unlockAllButton.SetActive (false);
	}
	
	public void rateUsButtonClicked ()
	{
		PlayButtonSound ();
		
		// The address is fetched from the ConsoliAds singleton at click time.
		Application.OpenURL (ConsoliAds.Instance.RateUsURL());


		
	}
	/// <summary>
	/// Plays only when Sound is 0; sound_buttonClick is set in Start.
	/// </summary>
	private void PlayButtonSound ()
	{
		if (PlayerPrefs.GetInt (myPlayerPrefs.isSound, 0) == 0) {
			audio_button.PlayOneShot (sound_buttonClick);
		}
		
	}
	
}
