// Stand-in for the Unity engine's player loop and Application.LoadLevel. Host is not Unity's API:
// the example and the tests use it to register scene builders, load a scene, run frames and set
// the input of the next frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		internal static string pending;

		/// <summary>At the end of the frame every object goes and the host builds the named scene.</summary>
		public static void LoadLevel(string name) { pending = name; }
	}

	public static class Host
	{
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

		public const float FrameLength = 0.02f;
		public static string Scene;
		public static int Errors;
		public static bool MouseHeld;
		public static Vector3 MousePosition, MouseMove;
		public static readonly HashSet<string> Keys = new HashSet<string>();

		/// <summary>Every object of the scene, active or not.</summary>
		public static GameObject[] Objects { get { return GameObject.all.ToArray(); } }

		public static void Register(string scene, Action build) { builders[scene] = build; }

		public static void Load(string scene)
		{
			foreach (GameObject gameObject in GameObject.all.ToArray()) gameObject.Remove();
			MonoBehaviour.routines.Clear();
			Object.doomed.Clear();
			Physics.Reset();
			Application.pending = null;
			Scene = scene;
			Console.WriteLine("[scene " + scene + "]");
			GameObject.building = true;
			if (builders.ContainsKey(scene)) builders[scene]();
			else Console.WriteLine("The " + scene + " screen is not part of this code; the scene stays empty.");
			GameObject.building = false;
			foreach (GameObject gameObject in GameObject.all.Where(g => g.transform.parent == null).ToArray()) gameObject.AwakeAll();
		}

		/// <summary>One frame: input, mouse down, Start, Update, coroutines, physics, destroys, scene load.</summary>
		public static void Frame(float seconds = FrameLength)
		{
			Time.deltaTime = seconds;
			Time.now += seconds;
			Input.Next(MouseHeld, MousePosition, MouseMove, Keys);
			MouseMove = Vector3.zero;
			Keys.Clear();
			if (Input.GetMouseButtonDown(0)) Physics.MouseDown();
			MonoBehaviour[] scripts = Physics.Active<MonoBehaviour>();
			foreach (MonoBehaviour script in scripts.Where(s => s.enabled && !s.started))
			{
				script.started = true;
				script.Call("Start");
			}
			foreach (MonoBehaviour script in scripts)
				if (script.enabled && script.started && script.gameObject.activeInHierarchy && !script.gameObject.destroyed) script.Call("Update");
			MonoBehaviour.RunRoutines();
			Physics.Step();
			Object.DestroyDue();
			Debug.NextFrame();
			if (Application.pending != null) Load(Application.pending);
		}

		public static void Run(float seconds)
		{
			for (int frame = 0; frame < Math.Round(seconds / FrameLength); frame++) Frame();
		}

		/// <summary>Prints a script's exception as the Unity console does; the frame goes on.</summary>
		internal static void Report(object problem)
		{
			Errors++;
			var exception = problem as Exception;
			Console.WriteLine(exception == null ? problem : exception.GetType().Name + ": " + exception.Message + Environment.NewLine + exception.StackTrace?.Split('\n')[0].Trim());
		}
	}
}
