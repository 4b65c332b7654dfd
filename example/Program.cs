// The host's part of the game: loads a scene the way Application.LoadLevel does, then runs one
// typed command a line from standard input until the input ends. Frames are 1/50 s.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		// With no argument the game starts at the gun selection screen; any name registered by
		// Scenes.Register can be given instead.
		Host.Load(args.Length > 0 ? args[0] : "GunSelection");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped without being echoed, so a command
			// file can carry notes.
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			Run(words);
		}
	}

	public static void Run(params string[] words)
	{
		switch (words[0])
		{
			case "load": Host.Load(words[1]); break;
			// A click is two frames, one with the button held and one after release; when the
			// object is missing or out of view, no frame runs at all.
			case "click":
				if (!PointAt(words[1])) break;
				Host.MouseHeld = true;
				Host.Frame();
				Host.MouseHeld = false;
				Host.Frame();
				break;
			case "press":
				// Without a name the press happens wherever the mouse already is.
				if (words.Length > 1 && !PointAt(words[1])) break;
				Host.MouseHeld = true;
				Host.Frame();
				break;
			case "release": Host.MouseHeld = false; Host.Frame(); break;
			// Numbers are read in the invariant culture, so 0.5 is written with a point whatever
			// the machine's locale.
			case "move": Host.MouseMove = new Vector3(Number(words[1]), Number(words[2]), 0f); Host.Frame(); break;
			case "key": Host.Keys.Add(words[1]); Host.Frame(); break;
			// The optional argument goes through Argument, so 3 arrives as an int and 3.5 as a
			// float; a missing object only prints a message.
			case "send": Named(words[1])?.SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null); break;
			case "aim":
				GameObject target = Named(words[1]);
				if (target == null) break;
				Camera.main.transform.LookAt(target.transform);
				Host.Frame();
				break;
			case "set": Set(words[1], words[2]); break;
			case "wait": Host.Run(Number(words[1])); break;
			case "show":
				// With a name, only that object's tree is printed; otherwise every root object of
				// the scene is.
				foreach (GameObject shown in words.Length > 1 ? new[] { Named(words[1]) } : Host.Objects.Where(g => g.transform.parent == null).ToArray())
					if (shown != null) Show(shown.transform, "");
				break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static object Argument(string word)
	{
		int whole;
		// An int is tried first because MonoBehaviour.Call passes the value as it is, and a method
		// taking an int fails when given a float; text that is no number stays a string.
		if (int.TryParse(word, out whole)) return whole;
		float number;
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? (object)number : word;
	}

	static GameObject Named(string name)
	{
		// An object active in its hierarchy wins over an inactive one of the same name; the name
		// must match exactly, case included.
		GameObject found = Host.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? Host.Objects.FirstOrDefault(g => g.name == name);
		if (found == null) Console.WriteLine("no object named " + name);
		return found;
	}

	/// <summary>Puts the mouse over the object through the first active camera that sees it.</summary>
	static bool PointAt(string name)
	{
		GameObject target = Named(name);
		if (target == null) return false;
		foreach (Camera camera in Camera.allCameras)
		{
			Vector3 point = camera.WorldToScreenPoint(target.transform.position);
			// A z above zero keeps points behind the camera out, and x and y must fall inside the
			// 800 x 600 screen; the first camera that passes wins, so the order of
			// Camera.allCameras decides.
			if (point.z > 0f && point.x >= 0f && point.x <= Screen.width && point.y >= 0f && point.y <= Screen.height)
			{
				Host.MousePosition = point;
				return true;
			}
		}
		Console.WriteLine(name + " is not in view of any camera");
		return false;
	}

	static void Set(string name, string value)
	{
		// The name splits at its last dot: GameConstants.levelNo looks up the type GameConstants
		// in the game's assembly and its public field levelNo, and the text 3 is converted to the
		// field's int type.
		System.Type type = typeof(GameConstants).Assembly.GetType(name.Substring(0, name.LastIndexOf('.')));
		System.Reflection.FieldInfo field = type?.GetField(name.Substring(name.LastIndexOf('.') + 1));
		if (field == null) Console.WriteLine("no static field " + name);
		else field.SetValue(null, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
	}

	static void Show(Transform transform, string indent)
	{
		var parts = new List<string> { indent + transform.name };
		if (!transform.gameObject.activeSelf) parts.Add("[inactive]");
		parts.Add("at " + transform.position);
		Vector3 turned = transform.eulerAngles;
		// Rotation and scale are printed only when they differ from none and from 1, which keeps
		// each line short.
		if (turned.x != 0f || turned.y != 0f || turned.z != 0f) parts.Add("turned " + turned);
		if (transform.localScale.x != 1f || transform.localScale.y != 1f || transform.localScale.z != 1f) parts.Add("scale " + transform.localScale);
		foreach (Component component in transform.gameObject.GetComponents<Component>().Where(c => !(c is Transform))) parts.Add(Describe(component));
		Console.WriteLine(string.Join("  ", parts));
		// Children follow depth first, each level indented two more spaces.
		for (int i = 0; i < transform.childCount; i++) Show(transform.GetChild(i), indent + "  ");
	}

	static string Describe(Component component)
	{
		string off = component is Behaviour behaviour && !behaviour.enabled ? " (off)" : "";
		if (component is TextMesh textMesh) return "text \"" + textMesh.text + "\"";
		if (component is UnityEngine.UI.Image image) return "sprite " + (image.sprite == null ? "none" : image.sprite.name);
		if (component is Renderer renderer) return "renderer " + (renderer.enabled ? "on" : "off") + (renderer.material.mainTexture == null ? "" : " texture " + renderer.material.mainTexture.name);
		if (component is Camera camera) return "camera fov " + camera.fieldOfView.ToString("0.#", CultureInfo.InvariantCulture) + off;
		if (component is AudioSource audio) return "audio played [" + string.Join(", ", audio.played) + "]";
		if (component is Animation animation)
			return "animation " + (animation.Cast<AnimationState>().FirstOrDefault(s => animation.IsPlaying(s.name))?.name ?? "stopped");
		return component.GetType().Name + off;
	}
}
