/*
 * Keeps the first-person camera level and turns mouse look on only while the left button is held.
 * When firstEnemy is called, it pauses movement, plays the idle animation and switches on the
 * first-person camera and canvas.
 */
using UnityEngine;

public class CameraViewController : MonoBehaviour {
	public GameObject Camera3rdPerosn;
	public GameObject Camera1stPerosn;
	public GameObject FirstPerosnCamera;
	public GameObject FirstPersonCanvasNormal;
	public GameObject[] MouseLookAt;

	private bool mouseActuive = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Keeps pitch and roll between 1 and 3 degrees every frame and leaves yaw free. Unity
		// reports angles from 0 to 360, so an x of 350 becomes 3.
		FirstPerosnCamera.gameObject.transform.eulerAngles = new Vector3(Mathf.Clamp(FirstPerosnCamera.gameObject.transform.eulerAngles.x, 1, 3), 
		                                                           FirstPerosnCamera.gameObject.transform.eulerAngles.y, 
		                                                           Mathf.Clamp(FirstPerosnCamera.gameObject.transform.eulerAngles.z, 1, 3));

		// mouseActuive is never changed in this class, so each press enables both MouseLook
		// components.
		if (Input.GetMouseButtonDown (0)) {
			Debug.Log ("MouseButtonDown");
			if(mouseActuive){
				MouseLookAt[0].gameObject.GetComponent<MouseLook>().enabled = true;
				MouseLookAt[1].gameObject.GetComponent<MouseLook>().enabled = true;
			}
		}
		if (Input.GetMouseButtonUp (0)) {
			Debug.Log ("MouseButtonUp");
			MouseLookAt[0].gameObject.GetComponent<MouseLook>().enabled = false;
			MouseLookAt[1].gameObject.GetComponent<MouseLook>().enabled = false;
		}
	}

	public void firstEnemy(){
		Debug.Log ("firstEnemy");
		gameObject.GetComponent<hoMove>().Pause();
		transform.GetComponent<Animation> ().CrossFade ("Idle", 0.1f);

		Camera1stPerosn.gameObject.SetActive (true);
		FirstPersonCanvasNormal.gameObject.SetActive(true);


		Debug.Log ("Pause");
	}
}
