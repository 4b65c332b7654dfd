using UnityEngine;

/// <summary>
/// On the main camera: hands out the player of the selected weapon.
/// </summary>
public class GamePlay : MonoBehaviour {

	public FPS GetSelectedWeaponComponent () {
		return GameObject.Find (GameConstants.SelectedWeaponName).GetComponent<FPS> ();
	}
}
