/*
 * Builds the end-of-level screen once from static game state and saved preferences, then handles
 * taps on its buttons. Start picks one of three outcomes (a wrong kill, a completed mission, or
 * otherwise a time-up failure). Each outcome pays cash from kill counts and per-level tables, adds
 * it to the saved total, shows its panel and buttons, and plays a sound. A second pass keyed on
 * the saved "GameOver" string can then show time-up, crash or level-complete visuals and advance
 * the unlocked level. Update raycasts the mouse each frame, and buttonFunctions clears per-run
 * counters before loading another scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScript : MonoBehaviour
{
	public GameObject remove;
	public GameObject crash;
	public GameObject  timeUp;
	public GameObject  levelComplete;
	public GameObject buttons;
	public GameObject restartButton;
	public GameObject restartButton2;
	public GameObject mainMenuButton;
	public GameObject nextButton;
	public GameObject loading;
	private int headshotRewardPrice;
	public GameObject cash;
	public GameObject objective;
	public GameObject totalCash;
	public GameObject totalHeadshotsRewardText;
	public GameObject totalHeadShotsText;
	public GameObject levelTxt;
	public GameObject loadingImage;
	public GameObject dialog;
	public GameObject dialogYesButton;
	public GameObject dialogNoButton;
	public GameObject cancelButton;
	public GameObject camera;
	public AudioClip levelCompleteClip;
	public AudioClip gameOverClip;
	public AudioClip click;
	private AudioSource mAudioSource1;
	private AudioSource mAudioSource2;
	public AudioSource effectAudioSource;
	public GameObject levelCompleted;
	public GameObject levelFailed;
	public GameObject levelTimeUp;
	 
	private int totalCashEarn;
	private int price;
	private string currentText;

	public int totalEarning;
	private RaycastHit hit;
	private Ray myRay;
	
	public GameObject LevelCompleteObject;
	private int menKills;
	private int jeepKills;

	private int totalCastInHand;
	

	/// <summary>
	/// Runs before Start, so the interstitial is already requested when Start calls showAd for the
	/// same id.
	/// </summary>
	void Awake()
	{
	MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		MoPubAds.showBanner ();

		Debug.Log ("its GameOverScript");
	
	}

	void Start () 
	{
		// A stored "removeads" value of 1 hides the remove-ads object. Any other value, including
		// an unset key, leaves it visible.
		if(PlayerPrefs.GetInt("removeads")==1){
			remove.SetActive(false);		
		}
		GameConstants.isGameOver = false;

		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		
		// Kills are weighted by per-level tables indexed with levelNo - 1, so level 1 reads entry
		// 0. For example, 4 men killed with a table entry of 3 gives menKills = 12. The static
		// counters are zeroed right after being read, so the next run starts from zero.
		menKills = FPS.menTotalKills*LevelSelection.menHealthInLevels[GameConstants.levelNo-1];
		jeepKills=FPS.jeepTotalKills*LevelSelection.jeepHealthInLevels[GameConstants.levelNo-1];
		FPS.menTotalKills = 0;
		FPS.jeepTotalKills = 0;
		
		currentText= GameConstants.currentObjectiveText;
		objective.transform.GetComponent<TextMesh>().text = currentText;
		
		levelCompleted.SetActive(false);
		levelFailed.SetActive(false);
		levelTimeUp.SetActive(false);
		
		// Wrong-kill outcome. Worked example: menKills 12 × missionFailedBonus 5 = 60, plus 2
		// headshots × reward 10 = 20, gives 80 in hand. That sum is added to the saved
		// "total_cash".
		if(GameConstants.isWrongKilled)
		{
			
			totalCashEarn = menKills*LevelSelection.missionFailedBonus[GameConstants.levelNo-1];
			cash.transform.GetComponent<TextMesh>().text = totalCashEarn+"";
			Debug.Log("InGameOver"+FPS.shorst);
			totalHeadShotsText.transform.GetComponent<TextMesh>().text = FPS.shorst+"";
			
			headshotRewardPrice = (GameConstants.totalHeadshots)*(LevelSelection.headShotReward[GameConstants.levelNo-1]);
			totalHeadshotsRewardText.transform.GetComponent<TextMesh>().text=headshotRewardPrice+"" ;
			
			totalCastInHand = totalCashEarn+headshotRewardPrice;
			
			// The new total is read from the saved value, not from GameConstants.totalCash. The
			// static field and the preference end up equal after this line.
			GameConstants.totalCash = PlayerPrefs.GetInt("total_cash")+totalCastInHand;
			totalCash.transform.GetComponent<TextMesh>().text = GameConstants.totalCash+"";
			PlayerPrefs.SetInt("total_cash",GameConstants.totalCash);
				
			nextButton.SetActive(false);
			
			levelFailed.SetActive(true);
			
			restartButton2.SetActive(false);	
			// The flag is cleared so a later game-over screen does not take this branch again.
			GameConstants.isWrongKilled = false;
			
			mAudioSource1 = gameObject.AddComponent<AudioSource>();
			mAudioSource1.clip = gameOverClip;
			mAudioSource1.Play();
			
			if(MissionSelectionScript.training)
			{
				AGameUtils.LogAnalyticEvent("Game Over------this is training Level:");
			}
			else
			{
				AGameUtils.LogAnalyticEvent("Game Over------End of Level No is: "+GameConstants.levelNo);
			}
			
			PlayerPrefs.Save();
		}
		else if (GameConstants.isMissionCompleted)
		{
			
			// Completed missions pay missionCompleteBonus per weighted man kill instead of the
			// failed bonus. The headshot reward is counted the same way as in the other outcomes.
			totalCashEarn = menKills*LevelSelection.missionCompleteBonus[GameConstants.levelNo-1];
			cash.transform.GetComponent<TextMesh>().text = totalCashEarn+"";
			
			totalHeadShotsText.transform.GetComponent<TextMesh>().text =FPS.shorst+"";
			
			headshotRewardPrice = (GameConstants.totalHeadshots)*(LevelSelection.headShotReward[GameConstants.levelNo-1]);
			totalHeadshotsRewardText.transform.GetComponent<TextMesh>().text=headshotRewardPrice+"" ;
			
			totalCastInHand = totalCashEarn+headshotRewardPrice;
			
			GameConstants.totalCash = PlayerPrefs.GetInt("total_cash")+totalCastInHand;
			totalCash.transform.GetComponent<TextMesh>().text = GameConstants.totalCash+"";
			PlayerPrefs.SetInt("total_cash",GameConstants.totalCash);
			
			// No Next button is offered after level 10 or level 0.
			if(GameConstants.levelNo == 10||GameConstants.levelNo == 0)
			{
				nextButton.SetActive(false);
			}
			
			levelCompleted.SetActive(true);
			restartButton.SetActive(false);
			// On completion, restartButton is swapped for restartButton2. Both reload the same
			// level in buttonFunctions.
			restartButton2.SetActive(true);	
			
			// Training runs offer no retry or next. The flag is cleared once the completion is
			// logged, so later missions pay and show normally.
			if(MissionSelectionScript.training)
			{
					Debug.Log ("enter");
				nextButton.SetActive(false);
				restartButton.SetActive(false);
				restartButton2.SetActive(false);	
			}
			
			GameConstants.isMissionCompleted = false;
			
			// The play count rises on every completion. The rating dialog slides in only while
			// "RateUs" is 0 and the count is odd and at least 3. So counts 3, 5, 7 show it, while
			// 4 and 6 do not.
			int GamePlayCount = PlayerPrefs.GetInt("GamePlayCount");
			GamePlayCount++;
			PlayerPrefs.SetInt("GamePlayCount",GamePlayCount);
			if(PlayerPrefs.GetInt("RateUs")==0&& GamePlayCount >= 3 && GamePlayCount%2==1)
			{
				iTween.MoveTo(dialog, iTween.Hash("y",0f, "easeType",iTween.EaseType.easeOutBack, "loopType",iTween.LoopType.none, "time",1f));
			}
			mAudioSource1 = gameObject.AddComponent<AudioSource>();
			mAudioSource1.clip = levelCompleteClip;
			// Only the completion clip loops. The game-over clips play once.
			mAudioSource1.loop = true;
			mAudioSource1.Play();
			
			if(MissionSelectionScript.training)
			{
				AGameUtils.LogAnalyticEvent("Level Complete------this is training Level:");
				MissionSelectionScript.training = false;
			}
			else
			{
				AGameUtils.LogAnalyticEvent("Level Complete------End of Level No is: "+GameConstants.levelNo);
			}
			
			PlayerPrefs.Save();
			
		}
		else
		{
			
			// Neither flag is set, so this is treated as time-up. It pays the failed bonus, shows
			// the levelTimeUp panel and leaves only restartButton for retrying.
			totalCashEarn = menKills*LevelSelection.missionFailedBonus[GameConstants.levelNo-1];
			cash.transform.GetComponent<TextMesh>().text = totalCashEarn+"";
			totalHeadShotsText.transform.GetComponent<TextMesh>().text = FPS.shorst+"";
			
			headshotRewardPrice = (GameConstants.totalHeadshots)*(LevelSelection.headShotReward[GameConstants.levelNo-1]);
			totalHeadshotsRewardText.transform.GetComponent<TextMesh>().text=headshotRewardPrice+"" ;
			
			totalCastInHand = totalCashEarn+headshotRewardPrice;
			
			GameConstants.totalCash = PlayerPrefs.GetInt("total_cash")+totalCastInHand;
			totalCash.transform.GetComponent<TextMesh>().text = GameConstants.totalCash+"";
			PlayerPrefs.SetInt("total_cash",GameConstants.totalCash);
			
			levelTimeUp.SetActive(true);
			
			nextButton.SetActive(false);
			restartButton.SetActive(true);
			restartButton2.SetActive(false);
			
			mAudioSource1 = gameObject.AddComponent<AudioSource>();
			mAudioSource1.clip = gameOverClip;
			mAudioSource1.Play();
			
			if(MissionSelectionScript.training)
			{
				AGameUtils.LogAnalyticEvent("Game Over------this is training Level:");
			}
			else
			{
				AGameUtils.LogAnalyticEvent("Game Over------End of Level No is: "+GameConstants.levelNo);
			}
			
			PlayerPrefs.Save();
		}
		
		
		// The branches below toggle this object, which is looked up by its scene name.
		LevelCompleteObject = GameObject.Find("LevelComplete");
		
		// This check reads the saved "GameOver" string and is independent of the flags above. Each
		// matching branch adds another AudioSource, so its clip plays alongside the one started
		// earlier.
		if(PlayerPrefs.GetString("GameOver")=="TimeUp")
		{
			Debug.Log("this log is working for time up");
			mAudioSource1 = gameObject.AddComponent<AudioSource>();
			mAudioSource1.clip = gameOverClip;
			mAudioSource1.Play();
			timeUp.SetActive(true);
			nextButton.SetActive(false);
			// Next is hidden, so Restart is moved into its screen position.
			restartButton.transform.position = nextButton.transform.position;
			LevelCompleteObject.SetActive(false);
		}
		
		if(PlayerPrefs.GetString("GameOver")=="Crash")
		{
			if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag)!=1)
			{
				Debug.Log ("Chartboost Call sent");
			}
			mAudioSource1 = gameObject.AddComponent<AudioSource>();
			mAudioSource1.clip = gameOverClip;
			mAudioSource1.Play();
			
			nextButton.SetActive(false);
			restartButton.transform.position = nextButton.transform.position;
			LevelCompleteObject.SetActive(false);
			crash.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("GameOver")=="LevelComplete")
		{
			if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag)!=1)
			{
			}
			
			// The unlock advances only when the played level equals the highest unlocked one. For
			// example, UnlockedLevel 4 with Level 4 becomes 5, while replaying Level 2 leaves it
			// at 4.
			if(PlayerPrefs.GetInt("UnlockedLevel")==PlayerPrefs.GetInt("Level"))
			{
				PlayerPrefs.SetInt("UnlockedLevel",PlayerPrefs.GetInt("UnlockedLevel")+1);
			}
			mAudioSource2 = gameObject.AddComponent<AudioSource>();
			mAudioSource2.clip = levelCompleteClip;
			mAudioSource2.loop = true;
			mAudioSource2.Play();
			
			if(PlayerPrefs.GetInt("Level")<10)
			{
				levelComplete.SetActive(true);
			}
			
			// Level 10 shows the same panel as lower levels but without a Next button.
			if(PlayerPrefs.GetInt("Level")==10)
			{
				levelComplete.SetActive(true);
				nextButton.SetActive(false);
			}
			LevelCompleteObject.SetActive(true);
		}
		
		
		// "TotalEarning" grows by the saved "Earning" value every time this screen opens.
		totalEarning = PlayerPrefs.GetInt("TotalEarning") + PlayerPrefs.GetInt("Earning");
		PlayerPrefs.SetInt("TotalEarning",totalEarning);
		
		levelTxt.transform.GetComponent<TextMesh>().text =""+PlayerPrefs.GetInt("Level");
		
		PlayerPrefs.Save();

        GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.GameOver);
		
	}
	
	void OnApplicationPause(bool pauseStatus) 
	{
	}
	
	public void SendFeedbackMail()
	{
		AGameUtils.SendFeedbackMail();
	}
	
	/// <summary>
	/// Casts from the main camera through the pointer. buttonFunctions runs only on the frame the
	/// left button is released over a collider.
	/// </summary>
	void Update()
	{
		myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (myRay, out hit))
		{
			if (Input.GetMouseButtonUp (0))
				buttonFunctions(hit);
		}
	}
	
	
	/// <summary>
	/// Compares the hit object with each button in turn. For restart, menu and next, the headshot
	/// and current-kill counters are zeroed before the scene load, so the next run starts clean.
	/// The scene name is built from levelNo, e.g. level 3 loads "Level3".
	/// </summary>
	void buttonFunctions(RaycastHit mhit)
	{
		
		if(mhit.collider.gameObject == restartButton.gameObject)
		{
			effectAudioSource.PlayOneShot(click);
			GameConstants.totalHeadshots = 0;
			loading.SetActive(true);
			FPS.checkcurrentKills = 0;
			Application.LoadLevel("Level"+GameConstants.levelNo);
		}
		
		
		if(mhit.collider.gameObject == restartButton2.gameObject)
		{
			effectAudioSource.PlayOneShot(click);
			loading.SetActive(true);
			GameConstants.totalHeadshots = 0;
			FPS.checkcurrentKills = 0;
			Application.LoadLevel("Level"+GameConstants.levelNo);
		}
		
		if(mhit.collider.gameObject == mainMenuButton.gameObject)
		{
			effectAudioSource.PlayOneShot(click);
			GameConstants.totalHeadshots = 0;
			FPS.checkcurrentKills = 0;
			Application.LoadLevel("MissionSelection");
		}
		
		if(mhit.collider.gameObject == nextButton.gameObject)
		{
			effectAudioSource.PlayOneShot(click);
			GameConstants.totalHeadshots = 0;
			FPS.checkcurrentKills = 0;
			Application.LoadLevel("LevelSelection");
		}
		
		// Choosing Yes stores "RateUs" = 1, which makes the Start condition fail on every later
		// completion.
		if(mhit.collider.gameObject == dialogYesButton.gameObject)
		{
			effectAudioSource.PlayOneShot(click);
			dialog.SetActive(false);
			AGameUtils.rateUsLink();
			PlayerPrefs.SetInt("RateUs",1);
			PlayerPrefs.Save();
		}
		
		// No sends feedback and slides the dialog down to y = -5 without setting "RateUs". The
		// dialog can therefore return on a later odd play count.
		if(mhit.collider.gameObject == dialogNoButton.gameObject)
		{
			effectAudioSource.PlayOneShot(click);
			SendFeedbackMail();
			iTween.MoveTo (dialog, iTween.Hash ("y",-5f, "easeType",iTween.EaseType.easeInBack, "loopType",iTween.LoopType.none, "time",1f));
		}
		
		// Cancel only hides the dialog, with the same slide as No.
		if(mhit.collider.gameObject == cancelButton.gameObject)
		{
			effectAudioSource.PlayOneShot(click);
			iTween.MoveTo (dialog, iTween.Hash ("y",-5f, "easeType",iTween.EaseType.easeInBack, "loopType",iTween.LoopType.none, "time",1f));
		}
}
}
