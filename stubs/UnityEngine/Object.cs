// Stand-in for the Unity engine's Object, GameObject and the scene that holds them: plain C#, no
// engine. Objects live in one list; the Host runs their scripts frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal static readonly List<(Object target, double due)> doomed = new List<(Object, double)>();

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object target) { Destroy(target, 0f); }

		public static void Destroy(Object target, float delay) { doomed.Add((target, Time.now + delay)); }

		/// <summary>A deep copy of a GameObject, its children and components, at the given place.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Any original that is not a GameObject throws an InvalidCastException here, while
			// Unity can also instantiate a component.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.AwakeAll();
			return copy;
		}

		internal Object Clone() { return (Object)MemberwiseClone(); }

		internal static void DestroyDue()
		{
			foreach (var entry in doomed.Where(d => Time.Reached(d.due)).ToArray())
			{
				doomed.Remove(entry);
				if (entry.target is GameObject gameObject) gameObject.Remove();
				else if (entry.target is Component component) component.gameObject.components.Remove(component);
			}
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static bool building;
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		/// <summary>
		/// Any string is accepted here, while Unity throws when a tag is set that is not defined in
		/// the project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was) AwakeAll();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour script && !building && activeInHierarchy) script.WakeUp();
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>(components.OfType<T>());
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public static GameObject Find(string name) { return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		public static GameObject FindGameObjectWithTag(string tag) { return all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }

		/// <summary>Calls the method on every script of this object; Unity reports a message nobody takes.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!Broadcast(methodName, value)) Host.Report("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Broadcast(string methodName, object value = null)
		{
			bool taken = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) taken |= script.Call(methodName, value);
			return taken;
		}

		internal void AwakeAll()
		{
			if (building || !activeInHierarchy) return;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) script.WakeUp();
			foreach (Transform child in transform.children.ToArray()) child.gameObject.AwakeAll();
		}

		internal GameObject Copy(Transform parent)
		{
			var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components.Where(c => !(c is Transform)))
			{
				// MemberwiseClone is shallow, so fields of the copy still point at objects of the
				// original hierarchy; Unity remaps such references to the copy.
				var clone = (Component)component.Clone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour script) script.awoken = script.started = false;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}

		internal void Remove()
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
			destroyed = true;
			transform.parent = null;
			all.Remove(this);
		}
	}
}
