// Stand-in for the iTween tweening library: own code, only what the game calls. A tween is a
// component on its target that updates each frame and goes when done.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInBack, easeOutBack }

	public enum LoopType { none }

	const float Overshoot = 1.70158f;
	Hashtable args;
	bool isValue;
	Vector3 start;
	float elapsed;

	/// <summary>Name and value pairs; the names are read without regard to case.</summary>
	public static Hashtable Hash(params object[] pairs)
	{
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
		return table;
	}

	/// <summary>Sends each frame's value between from and to to the target's onupdate method, then oncomplete.</summary>
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, true); }

	/// <summary>Moves the target to the given x, y and z over time, eased.</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }

	/// <summary>Ends the target's tweens at once: they update no more.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.enabled = false;
			Destroy(tween);
		}
	}

	static void Launch(GameObject target, Hashtable args, bool isValue)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.isValue = isValue;
		tween.start = target.transform.position;
	}

	float Number(string key) { return Convert.ToSingle(args[key]); }

	void Update()
	{
		elapsed += Time.deltaTime;
		float done = args.ContainsKey("time") ? Mathf.Clamp01(elapsed / Number("time")) : 1f;
		if (isValue)
		{
			if (args.ContainsKey("onupdate")) gameObject.SendMessage((string)args["onupdate"], Number("from") + (Number("to") - Number("from")) * done);
		}
		else
		{
			float eased = Ease(args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear, done);
			Vector3 position = start;
			if (args.ContainsKey("x")) position.x = start.x + (Number("x") - start.x) * eased;
			if (args.ContainsKey("y")) position.y = start.y + (Number("y") - start.y) * eased;
			if (args.ContainsKey("z")) position.z = start.z + (Number("z") - start.z) * eased;
			transform.position = position;
		}
		if (done < 1f) return;
		if (args.ContainsKey("oncomplete")) gameObject.SendMessage((string)args["oncomplete"]);
		Destroy(this);
	}

	static float Ease(EaseType type, float t)
	{
		if (type == EaseType.easeInBack) return t * t * ((Overshoot + 1f) * t - Overshoot);
		if (type == EaseType.easeOutBack) return (t - 1f) * (t - 1f) * ((Overshoot + 1f) * (t - 1f) + Overshoot) + 1f;
		return t;
	}
}
