// Stand-in for the Unity engine's Transform: world position and rotation through the hierarchy,
// a child following its parent (scale is kept but not applied to positions).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 position
		{
			// Parent scale is not applied, unlike Unity, where a scaled parent also scales its
			// children's offsets.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : parent.rotation.Inverse() * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		/// <summary>Setting the parent keeps the world position and rotation, as in Unity.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public int childCount { get { return children.Count; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Only a direct child's exact name matches, while Unity's Find also accepts a
		/// slash-separated path.
		/// </summary>
		public Transform Find(string childName) { return children.FirstOrDefault(c => c.name == childName); }

		public Transform FindChild(string childName) { return Find(childName); }

		public void LookAt(Transform target)
		{
			Vector3 direction = target.position - position;
			if (direction.Length() > 0f) rotation = Quaternion.LookRotation(direction);
		}

		public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}
}
