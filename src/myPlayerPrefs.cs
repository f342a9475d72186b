/*
 * Central list of PlayerPrefs key names, kept as static strings so scripts read and write the same
 * stored settings, progress, weapon and mode values; it has no behaviour of its own.
 */
using UnityEngine;

public class myPlayerPrefs : MonoBehaviour {

    /// <summary>
    /// For both Music and Sound, settingsScript treats stored 0 as on and other values as off.
    /// </summary>
    public static string isMusic = "Music";
    public static string isSound = "Sound";
    /// <summary>
    /// settingsScript uses the same "removeAds" key as a literal string.
    /// </summary>
    public static string removeAds = "removeAds";
    public static string totalUnlockedLevels = "LevelsUnlocked";
    public static string sceneToLoad = "Scene";
    public static string currentLevel = "CurrentLevel";
    public static string coins = "Coins";
    public static string gun = "Gun";
    public static string gun1 = "Gun1";
    public static string gun2 = "Gun2";
    public static string gun3 = "Gun3";
    public static string what2Load = "What2Load";
    public static string wayPoint = "WayPoint";
    public static string gun1upgrade = "Gun1Upgrade";
    public static string gun2upgrade = "Gun2Upgrade";
    public static string gun3upgrade = "Gun3Upgrade";
    public static string isJoystick = "Joystick";
    public static string isSurvivalMode = "isSurvivalMode";
    public static string difficultyMode = "DifficultyMode";
    public static string isQuickReload = "isQuickReload";
    public static string isDoubleHealth = "isDoubleHealth";
    public static string levelToBeLoaded = "LevelToBeLoaded";

}
