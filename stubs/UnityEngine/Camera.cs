// Stand-in for the Unity engine's Camera: a perspective view on a fixed 800 x 600 Screen, with no
// rendering; it turns screen points into rays and back.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		public const int width = 800, height = 600;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The first active, enabled camera tagged MainCamera.</summary>
		public static Camera main { get { return allCameras.FirstOrDefault(c => c.tag == "MainCamera"); } }

		/// <summary>The enabled cameras of the active objects.</summary>
		public static Camera[] allCameras { get { return Physics.Active<Camera>().Where(c => c.enabled).ToArray(); } }

		float Slope { get { return MathF.Tan(fieldOfView * MathF.PI / 360f) / (Screen.height / 2f); } }

		public Ray ScreenPointToRay(Vector3 point)
		{
			var local = new Vector3((point.x - Screen.width / 2f) * Slope, (point.y - Screen.height / 2f) * Slope, 1f);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 local = transform.rotation.Inverse() * (point - transform.position);
			return new Vector3(Screen.width / 2f + local.x / local.z / Slope, Screen.height / 2f + local.y / local.z / Slope, local.z);
		}
	}
}
