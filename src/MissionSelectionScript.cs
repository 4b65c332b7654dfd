using UnityEngine;

/// <summary>
/// Set while a training mission is played.
/// </summary>
public class MissionSelectionScript : MonoBehaviour {

	public static bool training = false;
}
