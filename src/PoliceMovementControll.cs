/*
 * Drives a path-following character through timed firing stops, keyed on the static pair
 * GameConstants.levelNo and FPS.LevelScene. On arrival, an entry handler pauses this object's
 * hoMove, plays a crouch or idle clip, may snap the Player-tagged object onto a RedCylinder
 * marker, hides that marker and reveals entries of EmenyToShow. A coroutine then waits briefly,
 * switches off the 3rdPersonCamera and sets GameConstants.Couch. FiringPoint1Lvl1Exit reverses
 * this: it turns the cached camera back on, shows the next marker and, through CrouchTimeExit,
 * resumes the path. FiringPointPassFail ends the mission through the FPS taken in Start, and small
 * coroutines restart cart objects on staggered delays.
 */
using UnityEngine;
using System.Collections;

public class PoliceMovementControll : MonoBehaviour {

	/// <summary>
	/// Holds the 3rdPersonCamera found by the crouch coroutines. It is cached because the object is
	/// deactivated right after lookup, and FindGameObjectWithTag only returns active objects, so
	/// the exit handler could not find it again by tag. It stays null until a crouch coroutine has
	/// got past its wait.
	/// </summary>
	GameObject Camera;
	/// <summary>
	/// Receives playerisfiring = false when enemies are revealed. Start overwrites any Inspector
	/// value with the FPS on the active object named GameConstants.SelectedWeaponName.
	/// </summary>
	public FPS player;
	/// <summary>
	/// Enemies revealed per stop, by index. The array must be long enough for the highest index a
	/// level uses, e.g. at least 11 entries for level 9 scene 4 (index 10). Otherwise the reveal
	/// throws after the lower indices have already been activated.
	/// </summary>
	public GameObject[] EmenyToShow;
	public GameObject enemyArea;
	
	/// <summary>
	/// The FPS that receives MissionFailed in FiringPointPassFail. It is obtained from GamePlay
	/// rather than by name, so it can be a different object from player.
	/// </summary>
	FPS fpsPlayer;
	
	/// <summary>
	/// Must carry a GamePlay component, which is read once in Start.
	/// </summary>
	public GameObject mainCamera;
	
	/// <summary>
	/// Returns whatever player holds at call time: the Inspector value before Start, the looked-up
	/// weapon after it.
	/// </summary>
	public  FPS GetPlayer() {
		
		return player;
		
		
	}
	
	/// <summary>
	/// Both lookups throw if their target is missing. mainCamera needs a GamePlay component, and
	/// GameObject.Find only finds an active object named SelectedWeaponName.
	/// </summary>
	void Start () {
		
		fpsPlayer = mainCamera.transform.GetComponent<GamePlay>().GetSelectedWeaponComponent();
		player = GameObject.Find(GameConstants.SelectedWeaponName).GetComponent<FPS>();
		
	}	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Entry handler for a firing stop. Each if tests a distinct level/scene pair, so at most one
	/// block runs even though they are not chained with else. Blocks that snap the player read the
	/// marker's position before deactivating it, because FindGameObjectWithTag does not return
	/// inactive objects; reversing those steps would make the lookup return null. Pairs with no
	/// block, such as level 3 scene 2, do nothing here.
	/// </summary>
	void FiringPoint1Lvl1 () {
		
		Debug.Log("FiringPoint1Lvl1 Enter");
		
		if(GameConstants.levelNo == 1 && FPS.LevelScene == 1)
		{
			// Stops this object on its path; CrouchTimeExit restarts it after the exit handler
			// runs.
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			// The marker is deactivated, not just hidden, so later tag lookups for RedCylinder1 no
			// longer find it.
			GameObject.FindGameObjectWithTag("RedCylinder1").gameObject.SetActive(false);
			// CrouchTime re-tests the level/scene pair itself, so it acts only on pairs it also
			// lists, here level 1 scene 1.
			StartCoroutine(CrouchTime(0.4f));
		}
		
		if(GameConstants.levelNo == 1 && FPS.LevelScene == 3)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			// Moves the player onto the marker's x and z but keeps its own height. A marker at
			// (12, 0, -4) with the player at y 1.8 gives (12, 1.8, -4).
			GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(GameObject.FindGameObjectWithTag("RedCylinder3").transform.position.x, GameObject.FindGameObjectWithTag("Player").transform.position.y, GameObject.FindGameObjectWithTag("RedCylinder3").transform.position.z );
			// Sets an absolute yaw of 270 degrees about y, replacing the current facing; the other
			// snapping stops use 185.
			GameObject.FindGameObjectWithTag("Player").transform.rotation = Quaternion.Euler(0, 270, 0);
			GameObject.FindGameObjectWithTag("RedCylinder3").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
			player.playerisfiring = false;
			EmenyToShow[3].gameObject.SetActive(true);
			EmenyToShow[2].gameObject.SetActive(true);
		}
		
		
		// Level 2 scene 1 uses the Idle clip instead of the crouch. Its CrouchTime branch also
		// resumes the Cart-tagged object after the wait.
		if(GameConstants.levelNo == 2 && FPS.LevelScene == 1)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Idle", 0.1f);
			GameObject.FindGameObjectWithTag("RedCylinder1").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
		}
		
		// Level 2 scene 2 only logs here; its enemies are revealed by FiringPointPassFail with
		// point 1.
		if(GameConstants.levelNo == 2 && FPS.LevelScene == 2)
		{
			Debug.Log("Reached");
		}
		
		
		if(GameConstants.levelNo == 3 && FPS.LevelScene == 1)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			GameObject.FindGameObjectWithTag("RedCylinder1").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
		}
		
		if(GameConstants.levelNo == 4 && FPS.LevelScene == 1)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			GameObject.FindGameObjectWithTag("RedCylinder1").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
		}
		
		if(GameConstants.levelNo == 4 && FPS.LevelScene == 2)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(GameObject.FindGameObjectWithTag("RedCylinder2").transform.position.x, GameObject.FindGameObjectWithTag("Player").transform.position.y, GameObject.FindGameObjectWithTag("RedCylinder2").transform.position.z );
			GameObject.FindGameObjectWithTag("Player").transform.rotation = Quaternion.Euler(0, 185, 0);
			GameObject.FindGameObjectWithTag("RedCylinder2").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
			player.playerisfiring = false;
			EmenyToShow[0].gameObject.SetActive(true);
			EmenyToShow[3].gameObject.SetActive(true);
		}
		
		if(GameConstants.levelNo == 4 && FPS.LevelScene == 3)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(GameObject.FindGameObjectWithTag("RedCylinder3").transform.position.x, GameObject.FindGameObjectWithTag("Player").transform.position.y, GameObject.FindGameObjectWithTag("RedCylinder3").transform.position.z );
			GameObject.FindGameObjectWithTag("Player").transform.rotation = Quaternion.Euler(0, 185, 0);
			GameObject.FindGameObjectWithTag("RedCylinder3").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
			player.playerisfiring = false;
			EmenyToShow[1].gameObject.SetActive(true);
			EmenyToShow[2].gameObject.SetActive(true);
		}
		
		if(GameConstants.levelNo == 5 && FPS.LevelScene == 1)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			GameObject.FindGameObjectWithTag("RedCylinder1").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
			// Level 5 restarts cart2 at once. CrouchTime then resumes Cart and starts run, which
			// calls Resume on cart2 again.
			GameObject.FindGameObjectWithTag("cart2").transform.GetComponent<hoMove>().Resume();
		}
		
		if(GameConstants.levelNo == 6 && FPS.LevelScene == 1)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			GameObject.FindGameObjectWithTag("RedCylinder1").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
		}
		
		if(GameConstants.levelNo == 6 && FPS.LevelScene == 2)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			// Unlike the other snaps, this one sets the height to a fixed 5 instead of keeping the
			// player's y.
			GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(GameObject.FindGameObjectWithTag("RedCylinder2").transform.position.x, 5f, GameObject.FindGameObjectWithTag("RedCylinder2").transform.position.z );
			GameObject.FindGameObjectWithTag("Player").transform.rotation = Quaternion.Euler(0, 185, 0);
			GameObject.FindGameObjectWithTag("RedCylinder2").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
			player.playerisfiring = false;
			EmenyToShow[0].gameObject.SetActive(true);
			EmenyToShow[1].gameObject.SetActive(true);
			EmenyToShow[2].gameObject.SetActive(true);
			EmenyToShow[3].gameObject.SetActive(true);
			EmenyToShow[4].gameObject.SetActive(true);
		}
		
		if(GameConstants.levelNo == 7 && FPS.LevelScene == 1)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			GameObject.FindGameObjectWithTag("RedCylinder1").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
		}
		
		if(GameConstants.levelNo == 7 && FPS.LevelScene == 2)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(GameObject.FindGameObjectWithTag("RedCylinder2").transform.position.x, GameObject.FindGameObjectWithTag("Player").transform.position.y, GameObject.FindGameObjectWithTag("RedCylinder2").transform.position.z );
			GameObject.FindGameObjectWithTag("Player").transform.rotation = Quaternion.Euler(0, 185, 0);
			GameObject.FindGameObjectWithTag("RedCylinder2").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
			player.playerisfiring = false;
			EmenyToShow[0].gameObject.SetActive(true);
			EmenyToShow[1].gameObject.SetActive(true);
			EmenyToShow[2].gameObject.SetActive(true);
			EmenyToShow[3].gameObject.SetActive(true);
		}
		
		if(GameConstants.levelNo == 7 && FPS.LevelScene == 3)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(GameObject.FindGameObjectWithTag("RedCylinder3").transform.position.x, GameObject.FindGameObjectWithTag("Player").transform.position.y, GameObject.FindGameObjectWithTag("RedCylinder3").transform.position.z );
			GameObject.FindGameObjectWithTag("Player").transform.rotation = Quaternion.Euler(0, 185, 0);
			GameObject.FindGameObjectWithTag("RedCylinder3").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
			player.playerisfiring = false;
			EmenyToShow[4].gameObject.SetActive(true);
			EmenyToShow[5].gameObject.SetActive(true);
			EmenyToShow[6].gameObject.SetActive(true);
			EmenyToShow[7].gameObject.SetActive(true);
		}
		
		if(GameConstants.levelNo == 8 && FPS.LevelScene == 1)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Idle", 0.1f);
			GameObject.FindGameObjectWithTag("RedCylinder1").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
		}
		
		// Level 8 scene 2 neither pauses the path nor changes animation or markers. It only
		// reveals four enemies, so no crouch coroutine starts and the camera stays on.
		if(GameConstants.levelNo == 8 && FPS.LevelScene == 2)
		{
			player.playerisfiring = false;
			EmenyToShow[0].gameObject.SetActive(true);
			EmenyToShow[1].gameObject.SetActive(true);
			EmenyToShow[2].gameObject.SetActive(true);
			EmenyToShow[3].gameObject.SetActive(true);
		}
		
		if(GameConstants.levelNo == 9 && FPS.LevelScene == 1)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			GameObject.FindGameObjectWithTag("RedCylinder1").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
		}
		
		if(GameConstants.levelNo == 9 && FPS.LevelScene == 2)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(GameObject.FindGameObjectWithTag("RedCylinder2").transform.position.x, GameObject.FindGameObjectWithTag("Player").transform.position.y, GameObject.FindGameObjectWithTag("RedCylinder2").transform.position.z );
			GameObject.FindGameObjectWithTag("Player").transform.rotation = Quaternion.Euler(0, 185, 0);
			GameObject.FindGameObjectWithTag("RedCylinder2").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
			player.playerisfiring = false;
			EmenyToShow[0].gameObject.SetActive(true);
			EmenyToShow[1].gameObject.SetActive(true);
			EmenyToShow[2].gameObject.SetActive(true);
		}
		
		if(GameConstants.levelNo == 9 && FPS.LevelScene == 3)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(GameObject.FindGameObjectWithTag("RedCylinder3").transform.position.x, GameObject.FindGameObjectWithTag("Player").transform.position.y, GameObject.FindGameObjectWithTag("RedCylinder3").transform.position.z );
			GameObject.FindGameObjectWithTag("Player").transform.rotation = Quaternion.Euler(0, 185, 0);
			GameObject.FindGameObjectWithTag("RedCylinder3").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
			player.playerisfiring = false;
			EmenyToShow[3].gameObject.SetActive(true);
			EmenyToShow[4].gameObject.SetActive(true);
			EmenyToShow[5].gameObject.SetActive(true);
			EmenyToShow[6].gameObject.SetActive(true);
		}
		
		// Level 9 is the only level with a fourth stop. It uses RedCylinder4, which
		// FiringPoint1Lvl1Exit(9, 3) made visible.
		if(GameConstants.levelNo == 9 && FPS.LevelScene == 4)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(GameObject.FindGameObjectWithTag("RedCylinder4").transform.position.x, GameObject.FindGameObjectWithTag("Player").transform.position.y, GameObject.FindGameObjectWithTag("RedCylinder4").transform.position.z );
			GameObject.FindGameObjectWithTag("Player").transform.rotation = Quaternion.Euler(0, 185, 0);
			GameObject.FindGameObjectWithTag("RedCylinder4").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
			player.playerisfiring = false;
			EmenyToShow[7].gameObject.SetActive(true);
			EmenyToShow[8].gameObject.SetActive(true);
			EmenyToShow[9].gameObject.SetActive(true);
			EmenyToShow[10].gameObject.SetActive(true);
		}
		
		if(GameConstants.levelNo == 10 && FPS.LevelScene == 1)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			GameObject.FindGameObjectWithTag("RedCylinder1").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
		}
		
		if(GameConstants.levelNo == 10 && FPS.LevelScene == 2)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(GameObject.FindGameObjectWithTag("RedCylinder2").transform.position.x, GameObject.FindGameObjectWithTag("Player").transform.position.y, GameObject.FindGameObjectWithTag("RedCylinder2").transform.position.z );
			GameObject.FindGameObjectWithTag("Player").transform.rotation = Quaternion.Euler(0, 185, 0);
			GameObject.FindGameObjectWithTag("RedCylinder2").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
			player.playerisfiring = false;
			EmenyToShow[0].gameObject.SetActive(true);
			EmenyToShow[1].gameObject.SetActive(true);
		}
		
		if(GameConstants.levelNo == 10 && FPS.LevelScene == 3)
		{
			transform.GetComponent<hoMove>().Pause();
			transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
			GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(GameObject.FindGameObjectWithTag("RedCylinder3").transform.position.x, GameObject.FindGameObjectWithTag("Player").transform.position.y, GameObject.FindGameObjectWithTag("RedCylinder3").transform.position.z );
			GameObject.FindGameObjectWithTag("Player").transform.rotation = Quaternion.Euler(0, 185, 0);
			GameObject.FindGameObjectWithTag("RedCylinder3").gameObject.SetActive(false);
			StartCoroutine(CrouchTime(0.4f));
			player.playerisfiring = false;
			EmenyToShow[2].gameObject.SetActive(true);
			EmenyToShow[3].gameObject.SetActive(true);
		}
		
		
	}
	
	/// <summary>
	/// Runs synchronously up to its first yield, so a branch is chosen when StartCoroutine is
	/// called; after the wait, that branch finishes in a single step. Each later if is evaluated
	/// only when reached, so it reads the statics as they are at that moment. Every branch stores
	/// the camera in Camera before disabling it, which is what lets FiringPoint1Lvl1Exit re-enable
	/// it. Pairs absent here, such as level 8 scene 2, leave the camera and Couch untouched.
	/// </summary>
	IEnumerator CrouchTime (float waitTime) {
		
		if(GameConstants.levelNo == 1 && FPS.LevelScene == 1)
		{
			Debug.Log("Crouching");
			// With the 0.4 s callers pass, the third-person view stays on while the 0.1 s crouch
			// cross-fade plays. WaitForSeconds counts scaled time, so a Time.timeScale of 0 holds
			// it indefinitely.
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			// Couch and isShowingObjective are shared statics. The exit handler clears Couch, and
			// CrouchTimeExit sets isShowingObjective back to true.
			GameConstants.Couch = true;
		}
		
		
		if(GameConstants.levelNo == 1 && FPS.LevelScene == 3)
		{
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
		}
		
		if(GameConstants.levelNo == 2 && FPS.LevelScene == 1)
		{
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
			GameObject.FindGameObjectWithTag("Cart").transform.GetComponent<hoMove>().Resume();
		}
		
		if(GameConstants.levelNo == 3 && FPS.LevelScene == 1)
		{
			Debug.Log("Crouching");
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
		}
		
		if(GameConstants.levelNo == 4 && FPS.LevelScene == 1)
		{
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
		}
		
		if(GameConstants.levelNo == 4 && FPS.LevelScene == 2)
		{
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
		}
		
		if(GameConstants.levelNo == 4 && FPS.LevelScene == 3)
		{
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
		}
		
		if(GameConstants.levelNo == 5 && FPS.LevelScene == 1)
		{
			yield return new WaitForSeconds(waitTime);
			// From the moment this coroutine is started, Cart resumes at 0.4 s, cart2 at 0.7 s and
			// cart3 at 1.4 s, because run and run2 count their own waits from this point.
			GameObject.FindGameObjectWithTag("Cart").transform.GetComponent<hoMove>().Resume();
			StartCoroutine(run(0.3f));
			StartCoroutine(run2(1f));
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
		}
		
		if(GameConstants.levelNo == 6 && FPS.LevelScene == 1)
		{
			Debug.Log("Crouching");
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
		}
		
		if(GameConstants.levelNo == 6 && FPS.LevelScene == 2)
		{
			Debug.Log("Crouching");
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
		}
		
		// Level 7 matches every scene value, not just those with entry blocks.
		if(GameConstants.levelNo == 7)
		{
			Debug.Log("Crouching");
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
		}
		
		if(GameConstants.levelNo == 8 && FPS.LevelScene == 1)
		{
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
			// Levels 2 and 8 restart the Cart only after the camera switch, so the Cart moves
			// while this object stays paused.
			GameObject.FindGameObjectWithTag("Cart").transform.GetComponent<hoMove>().Resume();
		}
		
		if(GameConstants.levelNo == 9 && FPS.LevelScene == 1)
		{
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
		}
		
		if(GameConstants.levelNo == 9 && FPS.LevelScene == 2)
		{
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
		}
		
		if(GameConstants.levelNo == 9 && FPS.LevelScene == 3)
		{
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
		}
		
		
		if(GameConstants.levelNo == 9 && FPS.LevelScene == 4)
		{
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
		}
		
		if(GameConstants.levelNo == 10 && FPS.LevelScene == 1)
		{
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
		}
		
		if(GameConstants.levelNo == 10 && FPS.LevelScene == 2)
		{
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
		}
		
		if(GameConstants.levelNo == 10 && FPS.LevelScene == 3)
		{
			yield return new WaitForSeconds(waitTime);
			Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
			Camera.gameObject.SetActive(false);
			GameConstants.isShowingObjective = false;
			GameConstants.Couch = true;
		}
		
	}
	
	
	/// <summary>
	/// Exit handler that takes level and scene as arguments instead of reading the statics; only
	/// the level 2 scene 2 block reads GameConstants.levelNo and FPS.LevelScene, and it only logs.
	/// Every other block re-enables the cached camera, so it must follow a crouch coroutine that
	/// assigned Camera, or the Camera access throws. It then shows the next stop's marker: e.g. (9,
	/// 3) reveals RedCylinder4, which the level 9 scene 4 entry then snaps to. Levels 3, 5 and 8
	/// have no block, nor do last stops such as (10, 3).
	/// </summary>
	public void FiringPoint1Lvl1Exit(int level, int scene ) {
		
		if(level == 1 && scene == 1)
		{
			Debug.Log("FiringPoint1Lvl1 Exit");
			Camera.gameObject.SetActive(true);
			transform.GetComponent<Animation>().CrossFade("StandUp", 0.1f);
			GameConstants.Couch = false;
			// Enabling only the Renderer requires the marker object to be active but invisible,
			// since FindGameObjectWithTag cannot find an inactive one.
			GameObject.FindGameObjectWithTag("RedCylinder2").GetComponent<Renderer>().enabled = true;
			// StandUp plays for 0.3 s before CrouchTimeExit cross-fades to RunnAimed and resumes
			// the path.
			StartCoroutine(CrouchTimeExit(0.3f));
		}
		
		if(level == 1 && scene == 2)
		{
			Debug.Log("FiringPoint2Lvl1 Exit");
			Camera.gameObject.SetActive(true);
			transform.GetComponent<Animation>().CrossFade("StandUp", 0.1f);
			GameConstants.Couch = false;
			GameObject.FindGameObjectWithTag("RedCylinder3").GetComponent<Renderer>().enabled = true;
			StartCoroutine(CrouchTimeExit(0.3f));
		}
		
		if(GameConstants.levelNo == 2 && FPS.LevelScene == 2)
		{
			Debug.Log("Continue");
		}
		
		if(level == 4 && scene == 1)
		{
			Debug.Log("FiringPoint1Lvl3 Exit");
			Camera.gameObject.SetActive(true);
			transform.GetComponent<Animation>().CrossFade("StandUp", 0.1f);
			GameConstants.Couch = false;
			GameObject.FindGameObjectWithTag("RedCylinder2").GetComponent<Renderer>().enabled = true;
			StartCoroutine(CrouchTimeExit(0.3f));
		}
		
		if(level == 4 && scene == 2)
		{
			Debug.Log("FiringPoint1Lvl3 Exit");
			Camera.gameObject.SetActive(true);
			transform.GetComponent<Animation>().CrossFade("StandUp", 0.1f);
			GameConstants.Couch = false;
			GameObject.FindGameObjectWithTag("RedCylinder3").GetComponent<Renderer>().enabled = true;
			StartCoroutine(CrouchTimeExit(0.3f));
		}
		
		if(level == 6 && scene == 1)
		{
			Debug.Log("FiringPoint1Lvl1 Exit");
			Camera.gameObject.SetActive(true);
			transform.GetComponent<Animation>().CrossFade("StandUp", 0.1f);
			GameConstants.Couch = false;
			GameObject.FindGameObjectWithTag("RedCylinder2").GetComponent<Renderer>().enabled = true;
			StartCoroutine(CrouchTimeExit(0.3f));
		}
		
		if(level == 7 && scene == 1)
		{
			Debug.Log("FiringPoint1Lvl1 Exit");
			Camera.gameObject.SetActive(true);
			transform.GetComponent<Animation>().CrossFade("StandUp", 0.1f);
			GameConstants.Couch = false;
			GameObject.FindGameObjectWithTag("RedCylinder2").GetComponent<Renderer>().enabled = true;
			StartCoroutine(CrouchTimeExit(0.3f));
		}
		
		if(level == 7 && scene == 2)
		{
			Debug.Log("FiringPoint1Lvl1 Exit");
			Camera.gameObject.SetActive(true);
			transform.GetComponent<Animation>().CrossFade("StandUp", 0.1f);
			GameConstants.Couch = false;
			GameObject.FindGameObjectWithTag("RedCylinder3").GetComponent<Renderer>().enabled = true;
			StartCoroutine(CrouchTimeExit(0.3f));
		}
		
		if(level == 9 && scene == 1)
		{
			Debug.Log("FiringPoint1Lvl1 Exit");
			Camera.gameObject.SetActive(true);
			transform.GetComponent<Animation>().CrossFade("StandUp", 0.1f);
			GameConstants.Couch = false;
			GameObject.FindGameObjectWithTag("RedCylinder2").GetComponent<Renderer>().enabled = true;
			StartCoroutine(CrouchTimeExit(0.3f));
		}
		
		if(level == 9 && scene == 2)
		{
			Debug.Log("FiringPoint1Lvl1 Exit");
			Camera.gameObject.SetActive(true);
			transform.GetComponent<Animation>().CrossFade("StandUp", 0.1f);
			GameConstants.Couch = false;
			GameObject.FindGameObjectWithTag("RedCylinder3").GetComponent<Renderer>().enabled = true;
			StartCoroutine(CrouchTimeExit(0.3f));
		}
		
		
		if(level == 9 && scene == 3)
		{
			Debug.Log("FiringPoint1Lvl1 Exit");
			Camera.gameObject.SetActive(true);
			transform.GetComponent<Animation>().CrossFade("StandUp", 0.1f);
			GameConstants.Couch = false;
			GameObject.FindGameObjectWithTag("RedCylinder4").GetComponent<Renderer>().enabled = true;
			StartCoroutine(CrouchTimeExit(0.3f));
		}
		
		if(level == 10 && scene == 1)
		{
			Debug.Log("FiringPoint1Lvl1 Exit");
			Camera.gameObject.SetActive(true);
			transform.GetComponent<Animation>().CrossFade("StandUp", 0.1f);
			GameConstants.Couch = false;
			GameObject.FindGameObjectWithTag("RedCylinder2").GetComponent<Renderer>().enabled = true;
			StartCoroutine(CrouchTimeExit(0.3f));
		}
		
		if(level == 10 && scene == 2)
		{
			Debug.Log("FiringPoint1Lvl1 Exit");
			Camera.gameObject.SetActive(true);
			transform.GetComponent<Animation>().CrossFade("StandUp", 0.1f);
			GameConstants.Couch = false;
			GameObject.FindGameObjectWithTag("RedCylinder3").GetComponent<Renderer>().enabled = true;
			StartCoroutine(CrouchTimeExit(0.3f));
		}
		
		
	}
	
	/// <summary>
	/// Completes an exit. After the wait it restarts this object's hoMove, switches to the
	/// RunnAimed clip and sets isShowingObjective, which the crouch coroutines cleared.
	/// </summary>
	IEnumerator CrouchTimeExit (float waitTime) {
		
		Debug.Log("Crouching Exit");
		yield return new WaitForSeconds(waitTime);
		transform.GetComponent<hoMove>().Resume();
		transform.GetComponent<Animation>().CrossFade("RunnAimed", 0.1f);
		GameConstants.isShowingObjective = true;
	}
	
	
	/// <summary>
	/// Entry variant with no level check. It snaps the player to RedCylinder2 on any level, leaves
	/// its rotation unchanged and pairs with CrouchTime2 rather than CrouchTime. The position is
	/// read before the marker is hidden, because the tag lookup skips inactive objects.
	/// </summary>
	void FiringPoint2Lvl1 () {
		
		Debug.Log("FiringPoint2Lvl1 Enter");
		
		
		GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(GameObject.FindGameObjectWithTag("RedCylinder2").transform.position.x, GameObject.FindGameObjectWithTag("Player").transform.position.y, GameObject.FindGameObjectWithTag("RedCylinder2").transform.position.z );
		transform.GetComponent<hoMove>().Pause();
		transform.GetComponent<Animation>().CrossFade("Crouch with carbine aimed", 0.1f);
		GameObject.FindGameObjectWithTag("RedCylinder2").gameObject.SetActive(false);
		StartCoroutine(CrouchTime2(0.4f));
		player.playerisfiring = false;
		EmenyToShow[0].gameObject.SetActive(true);
		EmenyToShow[1].gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Performs the same camera hand-off as a CrouchTime branch but with no level test. It always
	/// caches and disables the 3rdPersonCamera after the wait.
	/// </summary>
	IEnumerator CrouchTime2 (float waitTime) {
		
		
		
		Debug.Log("Crouching");
		yield return new WaitForSeconds(waitTime);
		Camera = GameObject.FindGameObjectWithTag("3rdPersonCamera").gameObject;
		Camera.gameObject.SetActive(false);
		GameConstants.isShowingObjective = false;
		GameConstants.Couch = true;
		
	}
	
	/// <summary>
	/// Handles a stop identified by a point number. Failure sets isGameOver and isWrongKilled,
	/// clears isTimeUp and calls MissionFailed on fpsPlayer, so Start must already have run. Point
	/// 1 fails level 5 in any scene and level 2 scene 1; point 2 fails level 2 scene 2; point 3
	/// fails on every level. On level 2, the scene after a failing one reveals the next enemy pair
	/// instead: e.g. point 1 in scene 2 shows enemies 0 and 1. Point values other than 1 to 3 do
	/// nothing.
	/// </summary>
	void FiringPointPassFail (int point) {
		
		if(point == 1)
		{
			// This test is separate from the level 2 chain below, but both cannot match because
			// levelNo holds a single value.
			if(GameConstants.levelNo == 5)
			{  
				Debug.Log("Failed");
				GameConstants.isGameOver = true;
				GameConstants.isWrongKilled = true;
				GameConstants.isTimeUp = false;
				fpsPlayer.MissionFailed(); 

			}
			
			if(GameConstants.levelNo == 2 && FPS.LevelScene == 1)
			{  
				Debug.Log("Failed");
				GameConstants.isGameOver = true;
				GameConstants.isWrongKilled = true; 
				GameConstants.isTimeUp = false;
				fpsPlayer.MissionFailed(); 

			}
			else if(GameConstants.levelNo == 2 && FPS.LevelScene == 2)
			{
				player.playerisfiring = false;
				EmenyToShow[0].gameObject.SetActive(true);
				EmenyToShow[1].gameObject.SetActive(true);
			}
		}
		
		if(point == 2)
		{


			if(GameConstants.levelNo == 2 && FPS.LevelScene == 2)
			{  
				Debug.Log("Failed");
				GameConstants.isGameOver = true;
				GameConstants.isWrongKilled = true;
				GameConstants.isTimeUp = false; 
				fpsPlayer.MissionFailed(); 

			}
			else if(GameConstants.levelNo == 2 && FPS.LevelScene == 3)
			{
				player.playerisfiring = false;
				EmenyToShow[2].gameObject.SetActive(true);
				EmenyToShow[3].gameObject.SetActive(true);
			}
		}
		
		// Point 3 ignores both level and scene and always fails the mission.
		if(point == 3)
		{
			
			Debug.Log("Failed");
			GameConstants.isGameOver = true;
			GameConstants.isWrongKilled = true; 
			GameConstants.isTimeUp = false;
			fpsPlayer.MissionFailed(); 
			
			
		}
		
	}
	
	/// <summary>
	/// Resumes cart2 once waitTime has passed. CrouchTime starts it for level 5 with 0.3 s.
	/// </summary>
	IEnumerator run (float waitTime) {
		
		
		yield return new WaitForSeconds(waitTime);
		GameObject.FindGameObjectWithTag("cart2").transform.GetComponent<hoMove>().Resume();
		
	}
	
	/// <summary>
	/// Resumes cart3 once waitTime has passed. CrouchTime starts it for level 5 with 1 s, so cart3
	/// moves last.
	/// </summary>
	IEnumerator run2 (float waitTime) {
		
		
		yield return new WaitForSeconds(waitTime);
		GameObject.FindGameObjectWithTag("cart3").transform.GetComponent<hoMove>().Resume();
		
	}
	
	/// <summary>
	/// Starts the Timer on the first active object tagged Timer by setting its isStarted flag. It
	/// throws if no such object or Timer component exists.
	/// </summary>
	public void enter() {
		
		GameObject.FindGameObjectWithTag("Timer").GetComponent<Timer>().isStarted = true;
		
	}
	
}
