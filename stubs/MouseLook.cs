// Stand-in for the MouseLook script of Unity's standard assets: own code. While enabled it turns
// its object by the mouse movement of the frame.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
	public float sensitivity = 1f;

	void Update()
	{
		transform.Rotate(new Vector3(-Input.GetAxis("Mouse Y"), Input.GetAxis("Mouse X"), 0f) * sensitivity);
	}
}
