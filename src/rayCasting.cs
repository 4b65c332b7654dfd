/*
 * Every frame, casts a ray up to 100 units forward and sets the crosshair sprite by the hit tag:
 * red for EnemyCollider, blue for Person, white for anything else. It then publishes the hit and
 * an enemy flag in ShootingC's static fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class rayCasting : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;
	public GameObject pointer;
	/// <summary>
	/// When the ray hits nothing, this keeps its last value.
	/// </summary>
	private bool enemyTag_r;

	public GameObject targetCamera;

	public float fieldOfView = 60.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 fwd = transform.TransformDirection(Vector3.forward);

		if (Physics.Raycast (transform.position, fwd,out hit, 100)){
			if(hit.collider.tag == "EnemyCollider"){
				pointer.GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/Gameplay/cybetor/crosshair_red");
				enemyTag_r = true;
			}else if (hit.collider.tag == "Person"){
				enemyTag_r = false;
				pointer.GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/Gameplay/cybetor/crosshair_blue");
			}else{
				enemyTag_r = false;
				pointer.GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/Gameplay/cybetor/crosshair_white");
			}
			Debug.Log(hit.collider.tag);
		}

		ShootingC.enemyTag = enemyTag_r;
		ShootingC.hit = hit;
	
		
	}
}
