/*
 * When the player or a PoliceMan reaches this trigger, every enemy under enemyArea stops shooting
 * and non-Jeeps go idle. If any enemy remains, the mission fails through the FPS taken from
 * GamePlay on mainCamera in Start.
 */
using UnityEngine;

public class ExitTrigger : MonoBehaviour
{
	public GameObject enemyArea;
	public GameObject mainCamera;

	private FPS fpsPlayer;

	private void Start()
	{
		fpsPlayer = mainCamera.transform.GetComponent<GamePlay>().GetSelectedWeaponComponent();
	}

	private void Update()
	{
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "PoliceMan")
		{
			for (int i = 0; i < this.enemyArea.transform.childCount; i++)
			{
					this.enemyArea.transform.GetChild(i).transform.GetComponent<Enemy>().enterInArea = true;
					// Both EnemyFiring timers are stopped, so no burst or damage follows.
					this.enemyArea.transform.GetChild(i).transform.GetComponent<EnemyFiring>().FiringTime.Stop();
					this.enemyArea.transform.GetChild(i).transform.GetComponent<EnemyFiring>().enemyFireTime.Stop();
					if(this.enemyArea.transform.GetChild(i).transform.GetComponent<Enemy>().enemyType != Enemy.EnemyType.Jeep){
					this.enemyArea.transform.GetChild(i).GetChild(0).transform.GetComponent<Animation>().Play("Idle");
					}
			}

			// Killed enemies count until their delayed Destroy removes them from enemyArea.
			if (enemyArea.transform.childCount > 0) {
					Debug.Log("Mission Failed by Exit Trigger");
					GameConstants.isGameOver = true;
					GameConstants.isWrongKilled = true;
					GameConstants.isTimeUp = false;
					fpsPlayer.MissionFailed ();
			}
		}
	}
}
