using UnityEngine;

/// <summary>
/// Game-wide state shared by the screens and the level scripts. Results tables are indexed with
/// levelNo-1, so levels count from 1.
/// </summary>
public class GameConstants
{
	public static int levelNo = 1;
	public static string SelectedWeaponName = "m14";
	public static int SelectedWeaponKillPower = 10;
	// Enemies react and hurt only while this is set; nothing in the game clears it.
	public static bool isFireEnabled = true;
	public static string remove_Ads_Preference_Tag = "removeads";
	// Enemy.HitMe saves the running total under "TotalKills" on every kill.
	public static int totalKills = PlayerPrefs.GetInt("TotalKills");
	public static string currentObjectiveText = "";
	public static int totalCash = 0;
	public static int totalHeadshots = 0;

	public static bool isGameOver = false;
	public static bool isWrongKilled = false;
	public static bool isTimeUp = false;
	public static bool isMissionCompleted = false;
	public static bool isGamePaused = false;
	public static bool isShowingObjective = false;
	public static bool isSlowMotionBullet = false;
	public static bool wasHeadShot = false;
	public static bool Couch = false;
}
