/*
 * Drives the weapon: firing, scope zoom and drag-to-look. rayCasting writes the shared static hit
 * and enemyTag every frame, and the fire paths read them to deactivate whatever enemy is under the
 * crosshair. camera and fireSpark take a 1 or 0 value. Canvas 1 shows while zoomed, canvases 0 and
 * 2 show while not, canvases 3 and 4 carry MouseLook, and canvas 5 shows during a shot.
 */
using UnityEngine;
using System.Collections;

public class ShootingC : MonoBehaviour {

	public static RaycastHit hit;
	public GameObject pointer;
	public GameObject[] canvas;
	public static bool enemyTag = false;
	bool zoom = false;

	public GameObject fireButtonNormal;
	public GameObject zoomButtonNormal;

	private bool isTrueZoom = false;
	private bool mouseActuive = true;

	/// <summary>
	/// Rounds per magazine. fireSpark counts it down and resets it to 8.
	/// </summary>
	private int bullites = 8;
	private bool  isZoomIn = true;

	// Use this for initialization
	void Start () {
		transform.GetComponent<Animation> ().CrossFade ("Show", 0.1f);
	}
	
	// Update is called once per frame
	void Update () {

		// isTrueZoom is set only by the zoomIn coroutine. While it is true, a new field-of-view
		// tween starts every frame.
		if (isTrueZoom) {
			 iTween.ValueTo(gameObject, iTween.Hash( "from", Camera.main.fieldOfView,
			                                      "to", Camera.main.fieldOfView-35,
			                                      "time", 1.5f,
			                                      "onUpdate", "UpdateFieldOfView",
			                                      "oncomplete", "OnZoomCompleteFunction"));
		}

		// Keyboard fire deactivates the hit object only when the last raycast flagged an enemy.
		if (Input.GetKeyDown ("f")) {
			if (ShootingC.enemyTag && hit.collider != null) {
				hit.collider.gameObject.SetActive (false);
			}

			Debug.Log ("Fire from key bord");
		}

		// Toggles the same canvases as camera(0), without the animation or the field-of-view
		// change.
		if (Input.GetKeyDown ("z")) {
			if(!zoom){
				canvas[0].gameObject.SetActive (false);
				canvas[1].gameObject.SetActive (true);
				canvas[2].gameObject.SetActive (false);
				zoom = true;
				Debug.Log ("ZoomIn");

			}
			else{
				canvas[1].gameObject.SetActive (false);
				canvas[0].gameObject.SetActive (true);
				canvas[2].gameObject.SetActive(true);
				zoom = false;
				Debug.Log ("ZoomOut");
			}
		}

		// Drag-to-look runs only while the button is held and no shot has blocked it.
		if (Input.GetMouseButtonDown (0)) {
			if(mouseActuive){
				canvas[3].gameObject.GetComponent<MouseLook>().enabled = true;
				canvas[4].gameObject.GetComponent<MouseLook>().enabled = true;
			}
		}
		if (Input.GetMouseButtonUp (0)) {
			canvas[3].gameObject.GetComponent<MouseLook>().enabled = false;
			canvas[4].gameObject.GetComponent<MouseLook>().enabled = false;
		}
	}

	public void camera(int val){

		if(val == 1){
			if (ShootingC.enemyTag && hit.collider != null) {
				hit.collider.gameObject.SetActive (false);
			}
		}

		// A value of 0 toggles the scope. Zooming out stops the zoom tween and snaps the field of
		// view back to 60.
		if (val == 0) {
			if(!zoom){
				transform.GetComponent<Animation> ().CrossFade ("Zoom_In", 0.1f);
				canvas[0].gameObject.SetActive (false);
				canvas[1].gameObject.SetActive (true);
				ZoomingInFeildOfView();
				zoom = true;
			}
			else{
				canvas[2].gameObject.SetActive(true);
				canvas[0].gameObject.SetActive (true);
				canvas[1].gameObject.SetActive (false);
				transform.GetComponent<Animation> ().CrossFade ("Zoom_Out", 0.1f);
				iTween.Stop(gameObject);
				Camera.main.fieldOfView = 60;
				Debug.Log ("Zooming out");
				zoom = false;
			}
		}
	}

	public void fireSpark(int val){
		if (val == 1) {
			GameObject.Find(GameConstants.SelectedWeaponName).GetComponent<FPS>().playerisfiring = true;
			canvas[5].gameObject.SetActive (true);

			Debug.Log ("firing: " + canvas[5]);
			transform.GetComponent<Animation> ().CrossFade ("Single_Shot", 0.1f);

			// The eighth shot brings the count to 0. That shot plays Reload, hides both buttons
			// and canvas 5, and starts the 3.333-second coroutine. The count refills to 8 at once,
			// while the buttons stay hidden until the coroutine ends.
			bullites--;

			if(bullites <= 0){
				transform.GetComponent<Animation> ().CrossFade ("Reload", 0.1f);
				fireButtonNormal.SetActive(false);
				zoomButtonNormal.SetActive(false);
				canvas[5].gameObject.SetActive (false);

				StartCoroutine(reloadTime(3.333f));


				bullites = 8;
			}
			// A shot blocks mouse look until fireSpark(0) arrives.
			mouseActuive = false;
		} else if (val == 0){
			canvas[5].gameObject.SetActive (false);
			mouseActuive = true;
		}
	}

	/// <summary>
	/// 1 blocks drag-to-look and 0 allows it again.
	/// </summary>
	public void mouseAc(int val){
		if (val == 1) {
			mouseActuive = false;
		} else if (val == 0) {
			mouseActuive = true;
		}
	}

	/// <summary>
	/// iTween calls this by name with each interpolated value, so renaming it stops the zoom from
	/// changing the view.
	/// </summary>
	public void UpdateFieldOfView(float view)
	{
		Camera.main.fieldOfView =view; 
	}
	
	
	IEnumerator zoomIn(float waitTime){
		Debug.Log ("Zooming In");
		yield return new WaitForSeconds(waitTime);
		canvas[0].gameObject.SetActive (false);
		canvas[1].gameObject.SetActive (true);
		canvas[2].gameObject.SetActive (false);
		isTrueZoom = true;
	}

	IEnumerator reloadTime(float waitTime){
		Debug.Log ("Reloading");
		yield return new WaitForSeconds(waitTime);
		fireButtonNormal.SetActive(true);
		zoomButtonNormal.SetActive(true);
	}
	
	
	void OnZoomCompleteFunction()
	{
		Debug.Log ("zoom in complete");
		isZoomIn = true;
		
	}

	/// <summary>
	/// Tweens the main camera's field of view to 35 below its current value over 1.5 seconds. For
	/// example, it goes from 60 to 25. If it starts while already zoomed, the target drops 35
	/// further.
	/// </summary>
	public void ZoomingInFeildOfView(){
		Debug.Log ("new fucntion");
		
		iTween.ValueTo(gameObject, iTween.Hash( "from", Camera.main.fieldOfView,
		                                       "to", Camera.main.fieldOfView-35,
		                                       "time", 1.5f,
		                                       "onupdate", "UpdateFieldOfView",
		                                       "oncomplete", "OnZoomCompleteFunction"));
	}

}
