using UnityEngine;

/// <summary>
/// Per-level values for levels 1 to 10, read by the results screen with levelNo-1.
/// </summary>
public class LevelSelection : MonoBehaviour {

	public static int[] menHealthInLevels = new int[] {3, 3, 4, 4, 5, 5, 6, 6, 7, 8};
	public static int[] jeepHealthInLevels = new int[] {10, 10, 12, 12, 14, 14, 16, 16, 18, 20};
	public static int[] missionCompleteBonus = new int[] {50, 55, 60, 65, 70, 75, 80, 85, 90, 100};
	public static int[] missionFailedBonus = new int[] {10, 10, 12, 12, 14, 14, 16, 16, 18, 20};
	public static int[] headShotReward = new int[] {100, 100, 110, 110, 120, 120, 130, 130, 140, 150};
}
