// Stand-in for the Unity engine's Vector3, Quaternion, Mathf, Random, Time and Debug, with
// System.Numerics doing the maths. Debug.Log prints a line unless the frame before logged it too.
using System;
using System.Collections.Generic;
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return From(a.N + b.N); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return From(a.N - b.N); }
		public static Vector3 operator -(Vector3 a) { return From(-a.N); }
		public static Vector3 operator *(Vector3 a, float d) { return From(a.N * d); }
		public static Vector3 operator /(Vector3 a, float d) { return From(a.N / d); }

		internal Num.Vector3 N { get { return new Num.Vector3(x, y, z); } }
		internal static Vector3 From(Num.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		internal float Length() { return N.Length(); }
		internal Vector3 Normalized() { return From(Num.Vector3.Normalize(N)); }
		internal float this[int axis] { get { return axis == 0 ? x : axis == 1 ? y : z; } }

		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		const float Degrees = MathF.PI / 180f;
		public float x, y, z, w;

		Quaternion(Num.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }

		public static Quaternion identity { get { return new Quaternion(Num.Quaternion.Identity); } }

		/// <summary>Unity's order: z, then x, then y, as yaw-pitch-roll.</summary>
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(y * Degrees, x * Degrees, z * Degrees)); }

		/// <summary>The Euler angles that Euler turns back into this rotation, each in 0 to 360 degrees.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				float pitch = MathF.Asin(Math.Clamp(2f * (w * x - y * z), -1f, 1f));
				float yaw = MathF.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
				float roll = MathF.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
				return new Vector3((pitch / Degrees + 360f) % 360f, (yaw / Degrees + 360f) % 360f, (roll / Degrees + 360f) % 360f);
			}
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.From(Num.Vector3.Transform(v.N, q.N)); }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.N * b.N); }

		internal Num.Quaternion N { get { return new Num.Quaternion(x, y, z, w); } }
		internal Quaternion Inverse() { return new Quaternion(Num.Quaternion.Inverse(N)); }

		/// <summary>The rotation that turns forward (z) to the direction, keeping up (y) upward.</summary>
		internal static Quaternion LookRotation(Vector3 direction)
		{
			Num.Vector3 forwardAxis = Num.Vector3.Normalize(direction.N);
			Num.Vector3 upHint = MathF.Abs(forwardAxis.Y) > 0.999f ? Num.Vector3.UnitZ : Num.Vector3.UnitY;
			Num.Vector3 right = Num.Vector3.Normalize(Num.Vector3.Cross(upHint, forwardAxis));
			Num.Vector3 upAxis = Num.Vector3.Cross(forwardAxis, right);
			var basis = new Num.Matrix4x4(right.X, right.Y, right.Z, 0f, upAxis.X, upAxis.Y, upAxis.Z, 0f, forwardAxis.X, forwardAxis.Y, forwardAxis.Z, 0f, 0f, 0f, 0f, 1f);
			return new Quaternion(Num.Quaternion.Normalize(Num.Quaternion.CreateFromRotationMatrix(basis)));
		}
	}

	public static class Mathf
	{
		/// <summary>
		/// Math.Clamp throws when min is above max; Unity's Mathf.Clamp returns a value without
		/// throwing.
		/// </summary>
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }

		public static float Clamp01(float value) { return Math.Clamp(value, 0f, 1f); }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Time
	{
		internal static double now;

		/// <summary>Whether game time has reached the moment, allowing for the frames' rounding.</summary>
		internal static bool Reached(double due) { return now + 1e-4 >= due; }

		public static float deltaTime;
	}

	public static class Debug
	{
		static HashSet<string> lastFrame = new HashSet<string>(), thisFrame = new HashSet<string>();

		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			// A line already logged this frame or in the frame before is not printed again, unlike
			// Unity, which prints every call.
			if (thisFrame.Add(line) && !lastFrame.Contains(line)) Console.WriteLine(line);
		}

		internal static void NextFrame()
		{
			lastFrame = thisFrame;
			thisFrame = new HashSet<string>();
		}
	}
}
