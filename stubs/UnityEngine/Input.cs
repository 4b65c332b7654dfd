// Stand-in for the Unity engine's Input: the Host sets the mouse and keys for each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public static class Input
	{
		static bool held, wasHeld;
		static HashSet<string> keys = new HashSet<string>();
		static Vector3 movement;

		public static Vector3 mousePosition { get; private set; }

		internal static void Next(bool buttonHeld, Vector3 position, Vector3 move, IEnumerable<string> keysDown)
		{
			wasHeld = held;
			held = buttonHeld;
			mousePosition = position;
			movement = move;
			keys = new HashSet<string>(keysDown);
		}

		/// <summary>
		/// Only button 0 is tracked here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }

		public static bool GetKeyDown(string key) { return keys.Contains(key); }

		/// <summary>
		/// This is true only in the frame the Host sets the key, unlike Unity, where GetKey stays
		/// true for as long as the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return keys.Contains(key.ToString().ToLowerInvariant()); }

		public static float GetAxis(string axis) { return axis == "Mouse X" ? movement.x : axis == "Mouse Y" ? movement.y : 0f; }
	}
}
