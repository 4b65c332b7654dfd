/*
 * When the player or a PoliceMan enters, every enemy under enemyArea is marked as entered, and
 * Jeeps with a path mover start moving.
 */
using UnityEngine;

public class EnteranceTigger : MonoBehaviour
{
	public GameObject enemyArea;

	private void Start()
	{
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
				// Every child of enemyArea must carry an Enemy component.
				this.enemyArea.transform.GetChild(i).transform.GetComponent<Enemy>().enterInArea = true;
				if (this.enemyArea.transform.GetChild(i).transform.GetComponent<Enemy>().enemyType == Enemy.EnemyType.Jeep && this.enemyArea.transform.GetChild(i).transform.GetComponent<hoMove>() != null) {
					this.enemyArea.transform.GetChild(i).transform.GetComponent<hoMove>().StartMove();
				}
			}
		}
	}
}
