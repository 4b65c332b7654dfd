// Stand-in for the Unity engine's Component, Behaviour and MonoBehaviour: scripts found by name
// (Awake, Start, Update, OnTriggerEnter, OnMouseDown) and coroutines that wait for game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public Component GetComponent(string type) { return gameObject.GetComponent(type); }

		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal bool awoken, started;

		/// <summary>
		/// Returns void in this stub, unlike Unity, which returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			var running = new Routine { owner = this, body = routine };
			routines.Add(running);
			running.Step();
		}

		internal void WakeUp()
		{
			if (awoken) return;
			awoken = true;
			Call("Awake");
		}

		/// <summary>Calls a method of this script by name with the value as it is, so a value of another type fails; a failing call is reported.</summary>
		internal bool Call(string methodName, object value = null)
		{
			MethodInfo method;
			if (!methods.TryGetValue((GetType(), methodName), out method))
				methods[(GetType(), methodName)] = method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			try
			{
				object[] args = method.GetParameters().Length == 1 ? new[] { value } : null;
				method.Invoke(this, args);
			}
			catch (Exception e) { Host.Report(e is TargetInvocationException ? e.InnerException : e); }
			return true;
		}

		internal static void RunRoutines()
		{
			foreach (Routine routine in routines.ToArray())
			{
				GameObject owner = routine.owner.gameObject;
				if (routine.done || owner.destroyed || !owner.activeInHierarchy) routines.Remove(routine);
				else if (Time.Reached(routine.due)) routine.Step();
			}
		}

		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal double due;
			internal bool done;

			internal void Step()
			{
				try { done = !body.MoveNext(); }
				catch (Exception e) { Host.Report(e); done = true; }
				// Every yield other than WaitForSeconds, a nested IEnumerator included, waits only
				// a millisecond of game time here; Unity waits for a nested coroutine to finish.
				if (!done) due = body.Current is WaitForSeconds wait ? Time.now + wait.seconds : Time.now + 1e-3;
			}
		}
	}
}
