/*
 * Drives one enemy in a shooting level. Start caches scene objects, makes the child rigidbodies
 * kinematic and records the chosen animation. While play is active and the enemy is unhurt, Update
 * reacts to the player firing according to enemyType: it stops the path mover, turns toward
 * target_fps, plays "Firing" and starts the wait timer of the EnemyFiring on the same object. It
 * also freezes and restores animation speed around pauses. HitMe is the single kill path: it
 * counts and saves the kill, picks a death by running state, hit zone, blast or Jeep, and
 * schedules destruction. Static GameConstants flags are shared with the player and the triggers.
 */
using System;
using System.Collections;
using UnityEngine;

public class Enemy : MonoBehaviour
{
	/// <summary>
	/// Filled in Start with every child Rigidbody, each of which is then made kinematic.
	/// </summary>
	protected Component[] components;

	protected Component[] colliders;

	public GameObject allEnemies;

	public GameObject myFPS;

	public Transform target_fps;

	/// <summary>
	/// When set, StandAndFire and RunAndFire enemies stop both EnemyFiring timers and call HitMe on
	/// their next active frame, and EnemyFiring stops firing on its own.
	/// </summary>
	public bool killByBlast;

	public FPS player;

	public GameObject weapon;

	public GameObject Blast_Prefeb;

	public float fireRate = 0.1f;

	/// <summary>
	/// Set once by HitMe; it blocks a second kill count, the Update reactions and normal health
	/// loss.
	/// </summary>
	public bool isHit;

	/// <summary>
	/// Together with isHitInBody and killByBlast, this picks the death branch in HitMe, which
	/// clears the flag it used.
	/// </summary>
	public bool isHitInHead;

	public bool isHitInBody;

	public GameObject blastAudio;

	protected float nextFire;

	protected GameObject prefab_timer;

	protected Timer shootingTimer;

	/// <summary>
	/// Set while paused so the first active frame afterwards restores animation speeds once.
	/// </summary>
	private bool wasPaused;

	public GameObject enemyHealthBar;

	public float enemyCurrentHealth;

	/// <summary>
	/// Fraction of health lost: 1 - current/total, between 0 and 1 while current stays between 0
	/// and total.
	/// </summary>
	public float enemyLife;

	public float enemyTotalHealth = 6f;

	public float StartBeginTime = 2f;

	/// <summary>
	/// Once set, Update pins the model (child 0) to deadEnemyPos every frame, except for Jeeps.
	/// </summary>
	private bool isBulletHit;

	/// <summary>
	/// Static, so all enemies share one value and each Start overwrites it with its own model.
	/// </summary>
	private static Transform deer;

	private Vector3 deerPos;

	private Vector3 deadEnemyPos;

	/// <summary>
	/// Full width of the health bar; the bar's X scale is this minus enemyLife.
	/// </summary>
	private float localScaleX = 1f;

	/// <summary>
	/// Set when firing starts, so StandAndFire starts the timer only once instead of every frame.
	/// </summary>
	public bool firing;
	
	public GameObject jeepFiringPoint;

	public Enemy.EnemyType enemyType;

	public Enemy.CurrentAnimation currentAnimation_;

	public string animationName;

	public float speed = 0.0015f;

	/// <summary>
	/// Update forces this to true before testing it; the entrance and exit triggers also set it,
	/// and Start sets it from level 6 on.
	/// </summary>
	public bool enterInArea = true;

	private RaycastHit hit;

	private Vector3 targetPosition;

	public GameObject headText;

	public GameObject prefeb_explosion;

	public int CustomForce;

	private Vector3[] path;

	private Vector3 rootPosition;

	private GameObject particle;

	private bool isForceApplied;

	private int pointCount = 6;

	private float pathLength = 20f;

	private float pointDeviation = 3f;

	/// <summary>
	/// Seconds a RunAndFire enemy keeps running before fireIfRunning makes it stop and shoot.
	/// </summary>
	private int runAndFireDelay = 5;

	/// <summary>
	/// Starts at 1 and is incremented on first use, so the RunAndFire setup runs only once.
	/// </summary>
	private int walkingCount = 1;

	public void enterInAreafunc()
	{
		this.enterInArea = false;
	}

	/// <summary>
	/// Health is reset to its total here, so an inspector value for enemyCurrentHealth is replaced.
	/// </summary>
	private void Start()
   {
		if (GameConstants.levelNo >= 6) {
			enterInArea = true;
		}
		
		// GameObject.Find only returns active objects, so the headshot text holder must be active
		// at load.
		headText = GameObject.Find ("HeadshotText2").gameObject;
		this.enemyCurrentHealth=this.enemyTotalHealth;
		// Child 0 is the animated model used throughout; child 1 is what EnableEnemyCamera
		// switches on.
		deer = base.transform.GetChild(0);
		this.prefab_timer = GameObject.FindGameObjectWithTag("Timer");
		this.weapon = GameObject.Find(GameConstants.SelectedWeaponName);
		this.player = GameObject.Find(GameConstants.SelectedWeaponName).GetComponent<FPS>();
		this.components = base.transform.GetComponentsInChildren<Rigidbody>();
		this.colliders = base.transform.GetComponentsInChildren<SphereCollider>();
		// Kinematic bodies follow the animation instead of falling under physics.
		for (int i = 0; i < this.components.Length; i++)
		{
			this.components[i].GetComponent<Rigidbody>().isKinematic = true;
		}
		this.animationName = this.currentAnimation_.ToString();
	}

	/// <summary>
	/// Animation.clip is the default clip, so this returns the name set on the component, not
	/// necessarily the clip playing now.
	/// </summary>
	public string GetAnimation()
	{
		return base.transform.GetChild(0).GetComponent<Animation>().clip.name;
	}

	private void PlaceCharacter()
	{
		RaycastHit raycastHit = new RaycastHit();
		if (Physics.Raycast(base.transform.GetChild(0).position, -Vector3.up, out raycastHit))
		{
		}
	}

	public void EnableEnemyCamera()
	{
		base.transform.GetChild(1).gameObject.SetActive(true);
	}

	/// <summary>
	/// Only the first call counts: the kill total is raised, written to PlayerPrefs under
	/// "TotalKills" at once and pushed to the player.
	/// </summary>
	public void HitMe()
	{
		if (!this.isHit)
		{
			this.isHit = true;
			GameConstants.totalKills++;
			PlayerPrefs.SetInt("TotalKills", GameConstants.totalKills);
			PlayerPrefs.Save();
			player.SetTotalKills(GameConstants.totalKills);

			// Running or jumping targets mirror the model on X and play "run_death"; this branch
			// schedules no Destroy.
			if (this.animationName == "Run Loop" || this.animationName == "Jump")
			{
				GameConstants.isSlowMotionBullet = false;
				base.transform.GetChild(0).GetComponent<Animation>().Stop();
				base.transform.GetChild(0).localScale = new Vector3(-base.transform.GetChild(0).transform.localScale.x, base.transform.GetChild(0).transform.localScale.y, base.transform.GetChild(0).transform.localScale.z);
				base.transform.GetChild(0).GetComponent<Animation>().Play("run_death");
				this.animationName = "run_death";
				Debug.Log ("Animation Name1" + base.transform.GetChild(0).GetComponent<Animation>().clip.name);
				this.isBulletHit = true;
			// Non-headshot running kills swap the "RedDeer" renderer's texture for one loaded from
			// Resources.
			if(!GameConstants.wasHeadShot) {
			base.transform.GetChild(0).FindChild("RedDeer").GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Images/deerwounded", typeof(Texture));
			}

			}
			else
			{
				GameConstants.isSlowMotionBullet = false;
				this.isBulletHit = true;
				// Non-Jeep kills need one of the three hit flags; if none is set, only isBulletHit
				// changes.
				if(enemyType != EnemyType.Jeep){
				if (this.isHitInHead)
				{
					headText.transform.GetChild(0).gameObject.SetActive (true);
					// Stand enemies skip the mover; every other type here is expected to carry
					// hoMove.
					if(enemyType != EnemyType.Stand){
						base.transform.GetComponent<hoMove>().Stop();
						}
					this.deadEnemyPos = base.transform.GetChild(0).position;
					base.gameObject.transform.Find("enemyhealth").gameObject.SetActive(false);
					// Models whose name contains "03" play "Death" at 0.3 speed; the headshot path
					// resets every other model to 1.
					if (base.transform.GetChild(0).gameObject.name.Contains("03"))
					{
						base.transform.GetChild(0).GetComponent<Animation>()["Death"].speed = 0.3f;
					}
					else
					{
						base.transform.GetChild(0).GetComponent<Animation>()["Death"].speed = 1f;
					}
					base.transform.GetChild(0).GetComponent<Animation>().Play("Death");
					this.animationName = "Death";
					this.isHitInHead = false;
					// The headshot text is hidden after 1 s, before the 2 s Destroy removes this
					// object and its coroutine.
					StartCoroutine(this.DisableHeadShotText());
					Destroy(base.transform.gameObject, 2f);
					// Cleared so later hits from decreaseHealth take the normal damage path.
					GameConstants.wasHeadShot = false;
				}
				else if (this.isHitInBody)
				{	
					if(enemyType != EnemyType.Stand && base.transform.GetComponent<hoMove>() != null){
						base.transform.GetComponent<hoMove>().Stop();
					}
					this.deadEnemyPos = base.transform.GetChild(0).position;
					base.gameObject.transform.Find("enemyhealth").gameObject.SetActive(false);
					if (base.transform.GetChild(0).gameObject.name.Contains("03"))
					{
						base.transform.GetChild(0).GetComponent<Animation>()["Death"].speed = 0.3f;
					}
					if (base.transform.GetChild(0).gameObject.name.Contains("Rifle_Anims_Done"))
					{
						base.transform.GetChild(0).GetComponent<Animation>()["Death"].speed = 1f;
					}
					base.transform.GetChild(0).GetComponent<Animation>().Play("Death");
					this.animationName = "Death";
					this.isHitInBody = false;
					Destroy(base.transform.gameObject, 2f);
			}
				else if(this.killByBlast){
				if (base.transform.GetComponent<hoMove>() != null)
					{
						base.transform.GetComponent<hoMove>().Stop();
					}
					this.deadEnemyPos = base.transform.GetChild(0).position;
					base.gameObject.transform.Find("enemyhealth").gameObject.SetActive(false);
					if (base.transform.GetChild(0).gameObject.name.Contains("03"))
					{
						base.transform.GetChild(0).GetComponent<Animation>()["Death"].speed = 0.3f;
					}
					if (base.transform.GetChild(0).gameObject.name.Contains("Rifle_Anims_Done"))
					{
						base.transform.GetChild(0).GetComponent<Animation>()["Death"].speed = 1f;
					}
					base.transform.GetChild(0).GetComponent<Animation>().Play("Death");
					this.animationName = "Death";
					this.killByBlast = false;
					// Blast deaths stay visible for 3 s, one second longer than head or body
					// kills.
					Destroy(base.transform.gameObject, 3f);
				}
			}else{

					if(base.transform.GetComponent<hoMove>() != null){
						base.transform.GetComponent<hoMove>().Stop();
					}
					// Jeep kill: the explosion object is separate and lives 3 s, while the jeep
					// itself is destroyed after 2 s.
					enterInArea = true;
					
					GameObject explosionObj = (GameObject)Instantiate (prefeb_explosion,transform.position,Quaternion.identity);
					
					blastAudio.GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
					Destroy (explosionObj, 3.0f);
					
					// The root body must be non-kinematic before AddForce, or the upward push of
					// CustomForce has no effect.
					transform.GetComponent<Rigidbody>().isKinematic = false;
					transform.GetComponent<Rigidbody> ().AddForce (Vector3.up*CustomForce);
					transform.GetChild (0).GetComponent<Animation> ().Play("JeepBlastRotation");

					this.deadEnemyPos = base.transform.GetChild(0).position;
					base.gameObject.transform.Find("enemyhealth").gameObject.SetActive(false);
					this.isHitInBody = false;
					Destroy(base.transform.gameObject, 2f);


				}
			}
		}

	}

	private IEnumerator DisableHeadShotText()
	{
		yield return new WaitForSeconds(1f);
		headText.transform.GetChild(0).gameObject.SetActive (false);
	}
	
	/// <summary>
	/// After mydelay seconds, a still unhurt RunAndFire enemy stops, faces the player and begins
	/// the EnemyFiring cycle.
	/// </summary>
	private IEnumerator fireIfRunning(int mydelay)
	{
		yield return new WaitForSeconds(mydelay);
		if (!isHitInHead && !isHitInBody && !killByBlast) {
			base.transform.GetComponent<hoMove> ().Stop ();
			base.transform.LookAt (this.target_fps);
			base.transform.GetChild (0).GetComponent<Animation> ().Play ("Firing");
			this.animationName = "Firing";
			this.firing = true;
			this.GetComponent<EnemyFiring> ().enemyFireTime.StartTimer ();
		}
	}
	

	/// <summary>
	/// Same start as fireIfRunning after 3 s, but with no hit checks and without setting
	/// animationName or firing.
	/// </summary>
	private IEnumerator enabledFiring()
	{
		yield return new WaitForSeconds(3);
		base.transform.GetComponent<hoMove>().Stop();
		base.transform.LookAt (this.target_fps);
		base.transform.GetChild(0).GetComponent<Animation>().Play("Firing");
		
		this.GetComponent<EnemyFiring>().enemyFireTime.StartTimer();
	}
	

	private void Update()
	{
		if (this.player != null) {
			Debug.Log ("player is firing in enemy: " + player.playerisfiring);
		}
        // GameObject.Find searches the whole scene, so this turns one active object named
        // "enemyhealth", which need not be this enemy's bar.
        if (GameObject.Find("enemyhealth") != null)
        {
            GameObject.Find("enemyhealth").transform.LookAt(target_fps);
        }
		// All behaviour below needs the enemy unhurt and the game running, unpaused, fire-enabled
		// and not showing the objective.
		if (!this.isHit && !GameConstants.isGamePaused && !GameConstants.isGameOver && GameConstants.isFireEnabled && !GameConstants.isShowingObjective)
		{
			// Only enemies set to Walk or Idle react; types Firing and none are left out.
			if (this.currentAnimation_ == Enemy.CurrentAnimation.Walk || this.currentAnimation_ == Enemy.CurrentAnimation.Idle)
			{
				if (this.enemyType != Enemy.EnemyType.Firing && this.enemyType != Enemy.EnemyType.none)
				{
					
							Debug.Log("Firing");
					// Forcing this true makes the test below depend only on whether the player is
					// firing.
					enterInArea = true;
					if (this.player != null && this.player.playerisfiring && enterInArea)
					{
						Debug.Log ("yes Enemy is firing");
						if (this.enemyType == Enemy.EnemyType.StandAndFire)
						{

							if (!this.firing)
							{

								base.transform.GetComponent<hoMove>().Stop();
								base.transform.LookAt (this.target_fps);
								base.transform.GetChild(0).GetComponent<Animation>().Play("Firing");
								this.animationName = "Firing";
								this.GetComponent<EnemyFiring>().enemyFireTime.StartTimer();
								this.firing = true;
							}
							
							// With the blast flag set, both EnemyFiring timers are stopped before
							// HitMe so no shot lands after death.
							if(this.killByBlast){
								GetComponent<EnemyFiring>().enemyFireTime.Stop();
								GetComponent<EnemyFiring>().FiringTime.Stop();
								HitMe();
							}
							else if (this.firing && !isHitInBody && !isHitInHead)
								base.transform.LookAt (this.target_fps);

						}
						if (this.enemyType == Enemy.EnemyType.RunAndFire)
						{
							// First frame only: waits at path points are zeroed, speed is raised
							// to 7 and the run clip replaces the walk clip, then the delayed fire
							// starts.
							if(this.walkingCount == 1)
							{
								this.walkingCount ++;
								
								for(int i = 0; i< base.transform.GetComponent<hoMove>().StopAtPoint.Length ;i++){
									base.transform.GetComponent<hoMove>().StopAtPoint[i] = 0.0f;
								}
								base.transform.GetComponent<hoMove>().ChangeSpeed(7f);
								base.transform.GetComponent<hoMove>().walkAnim = base.transform.GetChild(0).GetComponent<Animation>().GetClip("RunLoop");
								StartCoroutine(fireIfRunning(runAndFireDelay));
							}
							
							if(this.killByBlast){
								GetComponent<EnemyFiring>().enemyFireTime.Stop();
								GetComponent<EnemyFiring>().FiringTime.Stop();
								HitMe();
							}
							else if (this.firing && !isHitInBody && !isHitInHead)
								base.transform.LookAt (this.target_fps);
							
						}
						
						// Stand enemies restart "Firing" every frame that the player fires.
						if(enemyType == EnemyType.Stand){
							Debug.Log("Standing enemy is firing");
							if (!isHitInBody && !isHitInHead)
							{
								base.transform.LookAt (this.target_fps);
								base.transform.GetChild(0).GetComponent<Animation>().Play("Firing");
								this.animationName = "Firing";
								// Called every frame the player fires; a running timer keeps
								// counting, so the wait still ends in a burst.
								this.GetComponent<EnemyFiring>().enemyFireTime.StartTimer();
							}
						}
				// Jeeps aim only their firing point, so the body keeps following its path.
				if (this.enemyType == Enemy.EnemyType.Jeep){
					this.jeepFiringPoint.transform.LookAt(target_fps);
					GetComponent<EnemyFiring>().enemyFireTime.StartTimer();

				}
				}
				}
			}
				
			if (this.wasPaused)
					{
						this.wasPaused = false;
						// Levels 9 and 10 never change animation speed, both here and in the pause
						// branch.
						if (GameConstants.levelNo != 9 && GameConstants.levelNo != 10)
						{
							foreach (AnimationState animationState in base.transform.GetChild(0).GetComponent<Animation>())
							{
								animationState.speed = 1f;
							}
						}
					}

				
				this.PlaceCharacter();
				
		}
		else if (!GameConstants.isShowingObjective && GameConstants.isFireEnabled && GameConstants.isGamePaused)
		{
			if (GameConstants.levelNo != 9 && GameConstants.levelNo != 10)
			{
				foreach (AnimationState animationState in base.transform.GetChild(0).GetComponent<Animation>())
				{
					animationState.speed = 0f;
				}
			}
			this.wasPaused = true;
		}
		else if (GameConstants.isSlowMotionBullet)
		{
			if (this.enemyType == Enemy.EnemyType.Helicopter && enemyType != EnemyType.Jeep)
			{
			}
		}
		else if (GameConstants.isGameOver)
		{
			if (this.enemyType == Enemy.EnemyType.Helicopter && enemyType != EnemyType.Jeep)
			{
			}
		}
		else
		{
			if (this.enemyType == Enemy.EnemyType.Helicopter && enemyType != EnemyType.Jeep)
			{
			}
		}       
		// Runs in every branch, paused or not, keeping a hit model where it was when hit; Jeeps
		// are left to physics.
		if (this.isBulletHit)
		{
			if(enemyType != EnemyType.Jeep)
			base.transform.GetChild(0).position = this.deadEnemyPos;
		}
	}

	public static void resumeAnimations()
	{
	}

	public void destroyDeer()
	{
		Destroy(base.gameObject,1f);
	}

	public void SetPlayer(FPS p)
	{
		this.player = p;
	}

	public FPS GetPlayer()
	{
		return player;
	}

	public float GetHealth()
	{
		return this.enemyCurrentHealth;
	}

    /// <summary>
    /// Example: total 6, kill power 2 gives current 4, life 1 - 4/6 ≈ 0.33, bar 0.67; a third hit
    /// gives bar 0, and further hits push current below 0 while the clamp holds the bar at 0. This
    /// method never calls HitMe.
    /// </summary>
    public void decreaseHealth()
    {
        if (!this.isHit && !GameConstants.wasHeadShot)
        {
            this.enemyCurrentHealth -= GameConstants.SelectedWeaponKillPower;
            this.enemyLife = 1f - this.enemyCurrentHealth / this.enemyTotalHealth;
            this.enemyHealthBar.transform.localScale = new Vector3(Mathf.Clamp01(this.localScaleX - this.enemyLife), this.enemyHealthBar.transform.localScale.y, this.enemyHealthBar.transform.localScale.z);
        }
        else if (GameConstants.wasHeadShot)
        {
            this.enemyCurrentHealth = 0f;
            this.enemyLife = 1f - this.enemyCurrentHealth / this.enemyTotalHealth;
            this.enemyHealthBar.transform.localScale = new Vector3(Mathf.Clamp01(this.localScaleX - this.enemyLife), this.enemyHealthBar.transform.localScale.y, this.enemyHealthBar.transform.localScale.z);
            this.enemyHealthBar.transform.parent.gameObject.SetActive(false);
            this.enemyHealthBar.SetActive(false);
        }
    }

	/// <summary>
	/// Clones the object tagged "Timer" and sets its duration.
	/// </summary>
	private Timer CreateTimer(int delay_)
	{
		GameObject timerObject = (GameObject)UnityEngine.Object.Instantiate(this.prefab_timer, Vector3.zero, Quaternion.identity);
		Timer timer = (Timer)timerObject.GetComponent("Timer");
		timer.SetTimeDuration(delay_);
		return timer;
	}


	public enum CurrentAnimation
	{
		Walk,
		Idle,
		Death1,
		Death2,
		Hit,
		firEffect
	}

	/// <summary>
	/// Update gives a reaction only to StandAndFire, RunAndFire, Stand and Jeep.
	/// </summary>
	public enum EnemyType
	{
		StandAndFire,
		RunAndFire,
		RunFireRun,
		Stand,
		Helicopter,
		Jeep,
		Firing,
		none
	}
}
