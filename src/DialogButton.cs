using System;
using UnityEngine;

/// <summary>
/// A 3D button: pressing it shows its pressed texture and raises TouchDown_Click_Event with the
/// button as sender; Normal puts its normal texture back.
/// </summary>
public class DialogButton : MonoBehaviour {

	public Texture normalTexture;
	public Texture pressedTexture;

	public event Action<GameObject> TouchDown_Click_Event;

	void OnMouseDown () {
		GetComponent<Renderer> ().material.mainTexture = pressedTexture;
		if (TouchDown_Click_Event != null) {
			TouchDown_Click_Event (gameObject);
		}
	}

	public void Normal () {
		GetComponent<Renderer> ().material.mainTexture = normalTexture;
	}
}
