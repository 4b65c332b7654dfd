using UnityEngine;

/// <summary>
/// The player, on the weapon object named after GameConstants.SelectedWeaponName. Enemies react
/// while playerisfiring is set and hurt the player through DoDamage.
/// </summary>
public class FPS : MonoBehaviour {

	public static int menTotalKills = 0;
	public static int jeepTotalKills = 0;
	public static int shorst = 0;
	public static int checkcurrentKills = 0;
	// The firing point reached in the level.
	public static int LevelScene = 1;

	public bool playerisfiring;
	public int health = 5;
	public int totalKills;

	/// <summary>
	/// One enemy hit takes one point of health; with none left the game is over.
	/// </summary>
	public void DoDamage () {
		health--;
		Debug.Log ("Player hit, health " + health);
		if (health <= 0) {
			GameConstants.isGameOver = true;
			MissionFailed ();
		}
	}

	/// <summary>
	/// Callers set the outcome flags first; the results screen reads them.
	/// </summary>
	public void MissionFailed () {
		Debug.Log ("Mission Failed");
		Application.LoadLevel ("GameOver");
	}

	public void SetTotalKills (int kills) {
		totalKills = kills;
	}
}
