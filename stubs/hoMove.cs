// Stand-in for the hoMove waypoint mover of a path-movement asset: own code, only what the game
// calls. It walks its object along the waypoints the scene gives it.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Vector3[] waypoints = new Vector3[0];
	public float speed = 5f;
	public bool onStart;
	public float[] StopAtPoint = new float[0];
	public AnimationClip walkAnim;

	int next;
	float wait;
	bool begun, moving, paused;

	void Start()
	{
		if (onStart) StartMove();
	}

	/// <summary>Walks from the first waypoint, waiting StopAtPoint[i] seconds at waypoint i.</summary>
	public void StartMove()
	{
		transform.position = waypoints[0];
		next = 1;
		wait = StopAt(0);
		begun = moving = waypoints.Length > 1;
		paused = false;
	}

	public void Pause() { paused = true; }

	/// <summary>Continues a paused walk; a mover that never walked begins its path.</summary>
	public void Resume()
	{
		if (!begun) StartMove();
		paused = false;
	}

	public void Stop() { moving = false; }

	public void ChangeSpeed(float newSpeed) { speed = newSpeed; }

	float StopAt(int index) { return index < StopAtPoint.Length ? StopAtPoint[index] : 0f; }

	void Update()
	{
		if (!moving || paused) return;
		if (wait > 0f)
		{
			wait -= Time.deltaTime;
			return;
		}
		if (walkAnim != null)
		{
			Animation[] animations = GetComponentsInChildren<Animation>();
			if (animations.Length > 0 && !animations[0].IsPlaying(walkAnim.name)) animations[0].Play(walkAnim.name);
		}
		Vector3 toNext = waypoints[next] - transform.position;
		float step = speed * Time.deltaTime;
		if (toNext.Length() > step)
		{
			transform.position = transform.position + toNext / toNext.Length() * step;
			return;
		}
		transform.position = waypoints[next];
		wait = StopAt(next);
		moving = ++next < waypoints.Length;
	}
}
