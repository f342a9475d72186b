using UnityEngine;

/// <summary>
/// State the scripts share across objects and screens.
/// </summary>
public class GameConstants {
	public static bool isGameOver, isGamePaused, isFireEnabled, isShowingObjective, isSlowMotionBullet, wasHeadShot, purchasingWeapon;
	public static int totalKills, totalCash, rank, Action;
	/// <summary>
	/// The first weapon's: its name is the player's weapon object, and each body shot takes this
	/// much health.
	/// </summary>
	public static string SelectedWeaponName = "Sniper";
	public static int SelectedWeaponKillPower = 2;
}
