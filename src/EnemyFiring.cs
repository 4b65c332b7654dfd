/*
 * Runs an enemy's shooting cycle with two timers. enemyFireTime is the wait; when it toggles it is
 * stopped and FiringTime starts, and each FiringTime toggle flashes the muzzle effect for one
 * frame and plays a sound. Because toggleCount goes from 0 to 10, a burst has 11 flashes; the last
 * flash ends the burst, rolls damage and restarts the wait. The first wait uses StartBeginTime and
 * every later one uses StartTimeDelay. Any hit or blast on the Enemy stops both timers.
 */
using System;
using UnityEngine;

public class EnemyFiring : MonoBehaviour
{
	private GameObject prefab_timer;

	public Timer enemyFireTime;
	
	public Timer FiringTime;

	public int toggleCount;

	public float StartBeginTime = 2f;

	public float StartTimeDelay = 10f;

	public float FireTimeDelay = 1f;

	public int totalBulletToFire = 10;

	public GameObject prefab_fireEffect;

	public GameObject rightFireMuzzel;

	public GameObject leftFireMuzzel;

	public GameObject fireAudio;
		
	private Enemy enemyScript;

	private int selectedBullet;

	private FPS healthDec;

	private void Start()
	{
		this.prefab_fireEffect.SetActive (false);
		// Both timers are clones of the scene object tagged "fireTimer".
		this.prefab_timer = GameObject.FindGameObjectWithTag("fireTimer");
		this.enemyScript = base.transform.GetComponent<Enemy>();
		this.enemyFireTime = this.CreateTimer(this.StartBeginTime);
		this.FiringTime = this.CreateTimer(this.FireTimeDelay);
	}

	private void Update()
	{
		if (this.enemyScript.isHit || this.enemyScript.killByBlast)
		{
			this.enemyFireTime.Stop();
			this.FiringTime.Stop();
			this.prefab_fireEffect.SetActive(false);
			
			return;
		}
		 // Turned off every frame, so a shot's effect shows for one frame only.
		 this.prefab_fireEffect.SetActive(false);
		if (this.enemyFireTime.Toggle())
		{
			
			this.enemyFireTime.Stop();
			this.FiringTime.StartTimer();
		}
		if (this.FiringTime.Toggle())
		{

			this.prefab_fireEffect.transform.LookAt(this.enemyScript.target_fps);
			this.prefab_fireEffect.SetActive(true);
			this.fireAudio.transform.GetComponent<AudioSource>().Play();
			if (this.toggleCount >= this.totalBulletToFire)
			{
				this.FiringTime.Stop();
				// Random.Range on ints excludes 8, so it gives 3 to 7; only 5, 6 or 7 deal damage,
				// a 3 in 5 chance per burst.
				this.selectedBullet = UnityEngine.Random.Range(3, 8);
				if (this.selectedBullet > 4)
				{
					healthDec=GameObject.Find(GameConstants.SelectedWeaponName).gameObject.GetComponent<FPS>();
					if(GameConstants.isFireEnabled){
						healthDec.DoDamage();
					}
					

				}
				this.enemyFireTime.StartTimer();
				// The duration is set after the restart, so waits after the first one use
				// StartTimeDelay.
				this.enemyFireTime.SetTimeDuration(this.StartTimeDelay);
				this.toggleCount = 0;
			}
			else
			{
				this.toggleCount++;
			}
		}
	}

	private Timer CreateTimer(float delay_)
	{
		GameObject timerObject = (GameObject)UnityEngine.Object.Instantiate(this.prefab_timer, Vector3.zero, Quaternion.identity);
		Timer timer = (Timer)timerObject.GetComponent("Timer");
		timer.SetTimeDuration(delay_);
		return timer;
	}

	public void enablefire()
	{

	     Debug.Log("called");

		enemyFireTime.StartTimer();
		FiringTime.StartTimer();



	}
}
