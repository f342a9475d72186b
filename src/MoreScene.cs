/*
 * Runs a coin purchase panel. Start hooks the back button and every child of offerButtons to click
 * handlers and sets up the click sound source. An offer click asks PELDERIXInAppPurchases to buy a
 * product and passes this object as the callback receiver. PurchaseSuccessful then adds coins to
 * the "totalcash" pref, copies the total into GameConstants and the on-screen text, and clears
 * purchasingWeapon. Back, or Escape on Android, shows extraGUI and scoreHUD again and hides
 * moreGUI.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MoreScene : MonoBehaviour, IGSSInAppPurchases
{
    public GameObject scoreHUD, moreGUI;

    public GameObject[] extraGUI;


    AudioClip buttonClick;

    private GameObject backButton;

    Camera cam;

    public AudioClip music_background;

    public GameObject offerButtons;

    int[] offersArray = new int[5] { 950, 4500, 14500, 29000, 49000 };

    private int index;

    private AudioClip sound_buttonClick;
    public AudioSource audio_button;

    TextMesh text_total_cash, text_rank;

    int totalCash, totalRank;

    public void PurchaseCanceled(string sku)
    {
    }


    void Awake()
    {
        // GameObject.Find only sees active objects, so both text objects must be active when Awake
        // runs.
        text_total_cash = GameObject.Find("text_total_cash").GetComponent<TextMesh>();
        text_rank = GameObject.Find("text_total_rank").GetComponent<TextMesh>();
    }



    // Use this for initialization
    void Start()
    {
        cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();

        backButton = GameObject.Find("Back Btn");
        DialogButton backButtonLayout = backButton.GetComponent<DialogButton>();
        backButtonLayout.TouchDown_Click_Event += this.backButton_OnClickListener;


        sound_buttonClick = (AudioClip)Resources.Load("Sound/Button Click2", typeof(AudioClip));

        // Only the clip field is set here; PlayButtonSound passes the clip to PlayOneShot
        // directly.
        audio_button.clip = sound_buttonClick;
        audio_button.playOnAwake = false;
        audio_button.Stop();
        audio_button.loop = false;
        audio_button.volume = 1;
        audio_button.rolloffMode = AudioRolloffMode.Linear;

        // Each child is expected to carry a DialogButton; its Tagging value chooses the product it
        // buys.
        for (int i=0; i< offerButtons.transform.childCount; i++)
        {
            GameObject offerButton = (offerButtons.transform.GetChild(i)).gameObject;
            DialogButton offerButtonLayout = offerButton.GetComponent<DialogButton>();
            offerButtonLayout.TouchDown_Click_Event += this.offerButton_OnClick;
        }
            
       

    }

    public void offerButton_OnClick(GameObject sender)
    {
        PlayButtonSound();

        // The product id is the prefix plus Tagging, so Tagging 2 requests
        // "com.sniper.deer.hunting.offer2".
        int index = sender.GetComponent<DialogButton>().Tagging;
      
        PELDERIXInAppPurchases.PurchaseItem("com.sniper.deer.hunting.offer" + index, this);

    }

    public void PurchaseSuccessful(String productId)
    {
        Debug.Log("PurchaseSuccessful => MoreSceneScript");

        String id = "com.sniper.deer.hunting";

        // An id that matches no branch adds nothing, but the code below still refreshes the total
        // and clears the flag.
        if (productId.Equals(id + ".offer1"))  //4500 Coin
        {
            PlayerPrefs.SetInt("totalcash", PlayerPrefs.GetInt("totalcash", 0) + 4500);
            ConsoliPELDERIXUtills.logScreen("In Apps => 4500 Coin Purchase Screen");
            Debug.Log("PurchaseSuccessful => 4500 coins%");
        }
        else if (productId.Equals(id + ".offer2"))  //10000 Coin
        {
            PlayerPrefs.SetInt("totalcash", PlayerPrefs.GetInt("totalcash", 0) + 10000);
            ConsoliPELDERIXUtills.logScreen("In Apps => 10000 Coin Purchase Screen");
            Debug.Log("PurchaseSuccessful => 10000 coins%");
        }
        else if (productId.Equals(id + ".offer3"))  //16000 Coin
        {
            PlayerPrefs.SetInt("totalcash", PlayerPrefs.GetInt("totalcash", 0) + 16000);
            ConsoliPELDERIXUtills.logScreen("In Apps => 16000 Coin Purchase Screen");
            Debug.Log("PurchaseSuccessful => 16000 coins%");
        }
        totalCash = PlayerPrefs.GetInt("totalcash");

        GameConstants.totalCash = totalCash;

        // "n0" shows the total with no decimals and with group separators, for example 14500 as
        // "14,500" under an English culture.
        text_total_cash.text = totalCash.ToString("n0");

        GameConstants.purchasingWeapon = false;

    }

   

    public void StoreFailPurchaseEventListener()
    {
        GameConstants.purchasingWeapon = false;
    }

    public void backButton_OnClickListener(GameObject sender)
    {
        PlayButtonSound();

        foreach (GameObject other in extraGUI)
        {
            other.SetActive(true);
        }

        moreGUI.SetActive(false);

        scoreHUD.SetActive(true);
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
        {
            // The handler never reads sender, so passing null is harmless.
            backButton_OnClickListener(null);
        }

    }

    

    private void PlayButtonSound()
    {
        //HUD Sound

        if (PlayerPrefs.GetInt(myPlayerPrefs.isSound, 0) == 0)
        {
            audio_button.PlayOneShot(sound_buttonClick);
        }

    }
}
