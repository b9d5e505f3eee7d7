// Stand-in for the Unity engine (not the engine itself): the transform hierarchy, without scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			// Unity also multiplies localPosition by the parent's scale, but this stub has none: a
			// child at local (1,0,0) under an unrotated parent at (5,0,0) is always at (6,0,0).
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		public Transform parent
		{
			get => parentTransform;
			set => SetParent(value);
		}

		/// <summary>Keeps the world position and rotation, as the engine does by default.</summary>
		public void SetParent(Transform newParent)
		{
			var (worldPosition, worldRotation) = (position, rotation);
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			position = worldPosition;
			rotation = worldRotation;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		/// <summary>Turns by Euler angles in degrees around the local axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void LookAt(Transform target) => LookAt(target.position);

		public void LookAt(Vector3 worldPosition)
		{
			var direction = worldPosition - position;
			if (direction.magnitude > 0) rotation = Quaternion.LookRotation(direction);
		}
	}
}
