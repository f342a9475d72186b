/*
 * Switches between menu panels that live as GameObjects in one scene by deactivating the current
 * panel and activating the target, and drives the ambient audio alongside. Start loads cash and
 * rank from PlayerPrefs into GameConstants, finds the two header labels by object name, hides
 * every panel, then opens one. Returning to the main menu refreshes the labels, while the level
 * and weapon transitions stop the ambient sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneSwitcher : MonoBehaviour
{
    public AudioSource environmentSoundSource;
    public GameObject MainMenuScene;
    public GameObject LevelSelectionScene;
    public GameObject WeaponSelectionScene;
    private TextMesh text_cash;
    private TextMesh text_rank;
    public GameObject LoadingBackground;

    /// <summary>
    /// Start must have run first so the labels are bound. The rank label shows the unlocked-level
    /// count, which defaults to 1.
    /// </summary>
    void onChangeScreen()
    {
        text_cash.text = GameConstants.totalCash + string.Empty;
        text_rank.text =  PlayerPrefs.GetInt("unlockedlevels",1) + string.Empty;
    }

    // Use this for initialization
    void Start ()
    {
        GameConstants.totalCash= PlayerPrefs.GetInt ("totalcash",0);
        GameConstants.rank = PlayerPrefs.GetInt ("rank",0);
        text_cash = GameObject.Find ("text_total_cash").GetComponent<TextMesh> ();
        text_rank = GameObject.Find ("text_total_rank").GetComponent<TextMesh> ();
        text_cash.text = GameConstants.totalCash+string.Empty;
        text_rank.text =  PlayerPrefs.GetInt("unlockedlevels",1) + string.Empty;

        LoadingBackground.SetActive (false);
        MainMenuScene.SetActive (false);
        LevelSelectionScene.SetActive (false);
        WeaponSelectionScene.SetActive (false);

        // An Action of 1 opens level selection directly, and clearing it afterwards makes that
        // shortcut apply to this load only.
        if (GameConstants.Action == 1)
        {
            LevelSelectionScene.SetActive(true);
            environmentSoundSource.Stop();
        }
        else
        {
            MainMenuScene.SetActive(true);
        }
        GameConstants.Action = 0;
    }

    public void ShowLoading(bool s)
    {
        LoadingBackground.SetActive (s);
    }
    
    public void LoadMainMenuScene(GameObject currentScene)
    {
        onChangeScreen();
        currentScene.SetActive (false);
        MainMenuScene.SetActive (true);
        // Ambient sound resumes only when the stored value is 0, which includes the key never
        // having been set.
        if (PlayerPrefs.GetInt(myPlayerPrefs.isMusic, 0) == 0)
        {
            environmentSoundSource.Play();
        }
    }
    public void LoadLevelSelectionScene(GameObject currentScene)
    {
        currentScene.SetActive (false);
        LevelSelectionScene.SetActive (true);
        environmentSoundSource.Stop ();
    }
    public void LoadWeaponSelectionScene(GameObject currentScene)
    {
        currentScene.SetActive(false);
        WeaponSelectionScene.SetActive(true);
        environmentSoundSource.Stop();
    }
    /// <summary>
    /// This only hides the current panel and activates none.
    /// </summary>
    public void LoadGamePlayScene(GameObject currentScene)
    {
        currentScene.SetActive (false);
    }
    
    
    public GameObject GetMainMenuScene()
    {
        return MainMenuScene;
    }
    public GameObject GetLevelSelectionScene()
    {
        return LevelSelectionScene;
    }
    public GameObject GetWeaponSelectionScene()
    {
        return WeaponSelectionScene;
    }
}
