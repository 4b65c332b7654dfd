using UnityEngine;

/// <summary>
/// Counts game time while started. Toggle is true on the frame the count reaches the duration,
/// and the count then starts again from zero.
/// </summary>
public class Timer : MonoBehaviour {

	public bool isStarted;
	private float duration;
	private float elapsed;

	void Update () {
		if (isStarted) {
			elapsed += Time.deltaTime;
		}
	}

	public void SetTimeDuration (float seconds) {
		duration = seconds;
	}

	public void StartTimer () {
		if (!isStarted) {
			elapsed = 0f;
			isStarted = true;
		}
	}

	public void Stop () {
		isStarted = false;
		elapsed = 0f;
	}

	public bool Toggle () {
		if (isStarted && elapsed >= duration) {
			elapsed = 0f;
			return true;
		}
		return false;
	}
}
