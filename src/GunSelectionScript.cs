/*
 * Weapon picker in which each child of gunParent is one gun, with only the one at selectedGun
 * active. Start derives how many guns are usable from the saved level of the chosen mission, then
 * hides all guns except the current one. Each frame, Update routes taps from two cameras, then
 * refreshes the arrows, lock overlay and stat bars from selectedGun. Selecting an unlocked gun
 * stores its name and kill power in GameConstants and loads the level. Selecting a locked one
 * raises an unlock dialog, and HUD taps stay ignored until its OK button is pressed.
 */
using UnityEngine;

public class GunSelectionScript : MonoBehaviour {

	public Camera HudCamera;
	public GameObject leftButton,rightButton,backButton,selectButton;
	public GameObject totalEarningTxt;
	public GameObject loadingImage;
	public GameObject lockedImage;
	public GameObject cashDialog,cashDialogButton;	
	public GameObject unlockDialog,okButton,unLockedText;	
	/// <summary>
	/// Recomputed by setLocks every frame and read when Select is tapped.
	/// </summary>
	private bool isLocked;

	public GameObject gunParent;
	private int gunListSize;
	private GameObject[] guns;
	public GameObject[] details;
	/// <summary>
	/// Index into guns. It starts at 0, so the first child is shown first.
	/// </summary>
	private int selectedGun;
	/// <summary>
	/// Guns whose index is below this value are usable.
	/// </summary>
	private int unlockedGunIndex;
	private int selectedMission;
	public AudioClip selectSound,clickSound;
	private AudioSource clickSource;

	private RaycastHit hit;
	private Ray myRay;

	private RaycastHit hit2;
	private Ray myRay2;
	
	/// <summary>
	/// Indexed by selectedGun. Only entries 1 to 4 are ever shown by showDialogs.
	/// </summary>
	private string[] WeaponUnlockHint=new string[]{"  You have to complete 0st Level",
												   "  You have to complete 1th Level",
												   "  You have to complete 2th Level",
												   "  You have to complete 3th Level",
												   "  You have to complete 4th Level"};
	void Start () {
		isLocked = true;
		okButton.GetComponent<DialogButton>().TouchDown_Click_Event += okClickedCalled;
		totalEarningTxt.transform.GetComponent<TextMesh>().text = " $ "+ PlayerPrefs.GetInt("TotalEarning")+" ";
		
		// A missing or zero value is raised to 1 so the first gun counts as unlocked. Missions 1
		// to 3 below overwrite it anyway.
		if(PlayerPrefs.GetInt("UnlockedGun",0)==0)
		{
			PlayerPrefs.SetInt("UnlockedGun",1);	
		}
		
		Debug.Log("Mission "+PlayerPrefs.GetInt("Mission")+" Mission Level:"+PlayerPrefs.GetInt("Mission"+PlayerPrefs.GetInt("Mission")+"Level"));
		selectedMission=PlayerPrefs.GetInt("Mission");
		
		// Each mission's saved level is shifted by its offset (0, 5 or 10). For example,
		// Mission2Level 7 gives UnlockedGun 2, so guns 0 and 1 are usable.
		if(selectedMission==1)
		{
			PlayerPrefs.SetInt("UnlockedGun", PlayerPrefs.GetInt("Mission1Level"));	
		}
		if(selectedMission==2)
		{
			PlayerPrefs.SetInt("UnlockedGun",PlayerPrefs.GetInt("Mission2Level")-5);	
		}
		if(selectedMission==3)
		{
			PlayerPrefs.SetInt("UnlockedGun",PlayerPrefs.GetInt("Mission3Level")-10);	
		}
		Debug.Log("2nd time Unlocked Gun:"+PlayerPrefs.GetInt("UnlockedGun"));
		unlockedGunIndex = PlayerPrefs.GetInt("UnlockedGun");
		
		clickSource = gameObject.AddComponent<AudioSource>();
		
		// Children are collected in hierarchy order, which defines each gun's index. All are
		// hidden first, then the selected one is shown.
		guns = new GameObject[gunParent.transform.childCount];
		for(int i = 0 ; i < gunParent.transform.childCount;i++)
		{
			guns[i] = gunParent.transform.GetChild(i).gameObject;
			guns[i].SetActive(false);
		}
		
		guns[selectedGun].SetActive(true);
		
		leftButton.SetActive(false);
		rightButton.SetActive(true);
		
		 PlayerPrefs.Save();
		
	}
	
	void OnApplicationQuit()
	{
		Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
	}
		
	void OnApplicationPause(bool pauseStatus) 
	{
	} 
	/// <summary>
	/// Set to false while the unlock dialog is up, which makes buttonFunctions ignore HUD taps.
	/// okClickedCalled sets it back to true.
	/// </summary>
	private bool Sbutton=true;
	public void okClickedCalled(GameObject sender)
	{
		// Moves the unlock dialog off screen to y = -10 and re-enables HUD buttons.
		iTween.MoveTo (unlockDialog, iTween.Hash ("y",-10f, "easeType",iTween.EaseType.easeOutBack, "loopType",iTween.LoopType.none, "time",1f));
		Sbutton=true;
	}
	
	public string gunName = string.Empty;
	public string selectedGunName = string.Empty;
	void Update () 
	{
		
		// Buttons are hit-tested with HudCamera, and the cash dialog button with the main camera.
		// A release over either runs its handler. The refresh calls below then rebuild the arrows,
		// lock state and stat bars from the possibly changed selectedGun.
		myRay = HudCamera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(myRay,out hit))
		{
			if(Input.GetMouseButtonUp(0))
			buttonFunctions(hit);
		}
		
		myRay2 = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(myRay2,out hit2))
		{
			if(Input.GetMouseButtonUp(0))
			hit2Functions(hit2);
		}
		
		enableLeftRightButton();
		setLocks();
		setGunDetails();
		
		// Escape returns to level selection on any frame it is held.
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("LevelSelection");
		}
		
	}

	void buttonFunctions(RaycastHit mhit)
	{
		if(Sbutton)
		{
		if(mhit.collider.gameObject == backButton.gameObject)
		{
			HudCamera.GetComponent<AudioSource>().PlayOneShot(selectSound);
			Application.LoadLevel("LevelSelection");	
		}
		
		if(mhit.collider.gameObject == selectButton.gameObject)
		{
			HudCamera.GetComponent<AudioSource>().PlayOneShot(selectSound);
			
			if(isLocked)
			{
				showDialogs();	
			}
			else
			{
				// The gun is identified by the name of its first child. Each of the five known
				// names sets its own kill power. Any other name leaves the previous GameConstants
				// values in place but still loads the level.
				selectedGunName = guns[selectedGun].transform.GetChild(0).gameObject.name;
				if(selectedGunName == "m14")
				{
					gunName = "m14";
				GameConstants.SelectedWeaponName = gunName;
				GameConstants.SelectedWeaponKillPower = 10;
				}
				else if(selectedGunName == "m200")
				{
					gunName = "m200";
				GameConstants.SelectedWeaponName = gunName;
				GameConstants.SelectedWeaponKillPower = 15;
				
				}
				else if(selectedGunName == "sr25")
				{
					gunName = "sr25";
				GameConstants.SelectedWeaponName = gunName;
				GameConstants.SelectedWeaponKillPower = 21;
				}
				else if(selectedGunName == "m107")
				{
					gunName = "m107";
				GameConstants.SelectedWeaponName = gunName;
				GameConstants.SelectedWeaponKillPower = 25;
				}
				else if(selectedGunName == "mk17")
				{
					gunName = "mk17";
				GameConstants.SelectedWeaponName = gunName;
				GameConstants.SelectedWeaponKillPower = 30;
				}
				
				loadingImage.SetActive(true);
				Application.LoadLevel("Level"+GameConstants.levelNo);
			}
		}
		
		if(mhit.collider.gameObject == leftButton.gameObject)
		{
			clickSource.PlayOneShot(clickSound);
			// The post-decrement hides the current gun, then shows the new one at the lower index.
			// enableLeftRightButton hides the left arrow at index 0 and the right arrow at the
			// last index, so these steps stay inside the array.
			guns[selectedGun--].SetActive(false);
			guns[selectedGun].SetActive(true);
		}
		
		if(mhit.collider.gameObject == rightButton.gameObject)
		{
			clickSource.PlayOneShot(clickSound);
			guns[selectedGun++].SetActive(false);
			guns[selectedGun].SetActive(true);
		}
		}
	}
	
	void hit2Functions(RaycastHit mhit)
	{
		if(mhit.collider.gameObject == cashDialogButton.gameObject)
		{
			iTween.MoveTo (cashDialog, iTween.Hash ("y",-5f, "easeType",iTween.EaseType.easeInBack, "loopType",iTween.LoopType.none, "time",1f));	
		}
	}

	/// <summary>
	/// Shows both arrows strictly inside the range and hides only the arrow that points past min or
	/// max.
	/// </summary>
	void setLeftRightButtons(int number,int min,int max)
	{
		if(number!=min && number!=max)
		{
			rightButton.SetActive(true);
			leftButton.SetActive(true);
			rightButton.GetComponent<DialogButton>().Normal();
			leftButton.GetComponent<DialogButton>().Normal();
		}
		if(number==min)
		{
			leftButton.SetActive(false);
			rightButton.SetActive(true);
			rightButton.GetComponent<DialogButton>().Normal();
		}
		if(number==max)
		{
			rightButton.SetActive(false);
			leftButton.SetActive(true);
			leftButton.GetComponent<DialogButton>().Normal();
		}
	}
	void showDialogs()
	{
		// The hint appears only for indices 1 to 4 when UnlockedGun is not above that index. For
		// example, UnlockedGun 2 with selectedGun 2 shows it, while selectedGun 0 or 5 and above
		// shows nothing.
		if(selectedGun == 1 && PlayerPrefs.GetInt("UnlockedGun")<=1)
		{
			unLockedText.transform.GetComponent<TextMesh>().text=WeaponUnlockHint[selectedGun];
			iTween.MoveTo (unlockDialog, iTween.Hash ("y",-1f, "easeType",iTween.EaseType.easeOutBack, "loopType",iTween.LoopType.none, "time",1f));
			Sbutton=false;
		}
		else if(selectedGun == 2 && PlayerPrefs.GetInt("UnlockedGun")<=2)
		{
			unLockedText.transform.GetComponent<TextMesh>().text=WeaponUnlockHint[selectedGun];
			iTween.MoveTo (unlockDialog, iTween.Hash ("y",-1f, "easeType",iTween.EaseType.easeOutBack, "loopType",iTween.LoopType.none, "time",1f));
			Sbutton=false;
		}
		else if(selectedGun == 3 && PlayerPrefs.GetInt("UnlockedGun")<=3)
		{
			unLockedText.transform.GetComponent<TextMesh>().text=WeaponUnlockHint[selectedGun];
			iTween.MoveTo (unlockDialog, iTween.Hash ("y",-1f, "easeType",iTween.EaseType.easeOutBack, "loopType",iTween.LoopType.none, "time",1f));
			Sbutton=false;
		}
		else if(selectedGun == 4 && PlayerPrefs.GetInt("UnlockedGun")<=4)
		{
			unLockedText.transform.GetComponent<TextMesh>().text=WeaponUnlockHint[selectedGun];
			iTween.MoveTo (unlockDialog, iTween.Hash ("y",-1f, "easeType",iTween.EaseType.easeOutBack, "loopType",iTween.LoopType.none, "time",1f));
			Sbutton=false;
		}
	}
	
	void setLocks()
	{
		lockedImage.SetActive(false);	
		isLocked = false;
		// With unlockedGunIndex 2, guns 0 and 1 are open and gun 2 onward shows the lock.
		if(selectedGun>=unlockedGunIndex)
		{
			lockedImage.SetActive(true);
			isLocked = true;
		}
	}
	
	void enableLeftRightButton()
	{
		// Both arrows are enabled and reset to their normal look every frame before the end cases
		// hide one.
		leftButton.SetActive(true);
		rightButton.SetActive(true);
		rightButton.GetComponent<DialogButton>().Normal();
		leftButton.GetComponent<DialogButton>().Normal();
		if(selectedGun == 0)
		{
			leftButton.SetActive(false);	
		}
		if(selectedGun == guns.Length-1)
		{
			rightButton.SetActive(false);	
		}
	}
	
	/// <summary>
	/// localScale is a struct property, so each value is copied, only x is changed, and the copy is
	/// written back. Indices 5 to 9 share one set of widths, and any higher index leaves the bars
	/// as they were. details needs at least three entries.
	/// </summary>
	public void setGunDetails()
	{
		Vector3 first = details[0].transform.localScale;
		Vector3 second = details[1].transform.localScale;
		Vector3 third = details[2].transform.localScale;
		
		
		switch(selectedGun)
		{
		case 0:
			
			first.x = 0.2f;
			second.x = 0.3f;
			third.x = 0.15f;
			break;
			
		case 1:
			first.x = 0.4f;
			second.x = 0.25f;
			third.x = 0.35f;
			
			break;
			
		case 2:
			first.x = 0.55f;
			second.x = 0.4f;
			third.x = 0.5f;
			
			break;
			
		case 3:
			
			first.x = 0.73f;
			second.x = 0.55f;
			third.x = 0.65f;
			break;
			
		case 4:
			
			first.x = 1f;
			second.x = 0.5f;
			third.x = 1f;
						
			break;
		case 5:
			
			first.x = 0.1f;
			second.x = 0.2f;
			third.x = 0.15f;
			break;
			
		case 6:
			
			first.x = 0.1f;
			second.x = 0.2f;
			third.x = 0.15f;
			break;
			
		case 7:
			
			first.x = 0.1f;
			second.x = 0.2f;
			third.x = 0.15f;
			break;
		case 8:
			
			first.x = 0.1f;
			second.x = 0.2f;
			third.x = 0.15f;
			break;
		case 9:
			
			first.x = 0.1f;
			second.x = 0.2f;
			third.x = 0.15f;
			break;
			
		}
		
		details[0].transform.localScale=first;
		details[1].transform.localScale=second;
		details[2].transform.localScale=third;
	}
}
