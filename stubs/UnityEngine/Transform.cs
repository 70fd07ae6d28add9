// Stand-in for the Unity engine (not rebuilt here): Transform, the position, rotation and scale of a GameObject
// in a parent/child hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent => parentTransform;
		public Transform root => parentTransform == null ? this : parentTransform.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;

		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;

		Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(LossyScale(), p);

		Vector3 InverseTransformPoint(Vector3 p)
		{
			var s = LossyScale();
			var v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		/// <summary>
		/// World scale here is the plain per-axis product of each ancestor's localScale. Unity
		/// derives lossyScale and TransformPoint from the full world matrix, so under a rotated
		/// parent with uneven scale the points differ from Unity.
		/// </summary>
		Vector3 LossyScale() => parentTransform == null ? localScale : Vector3.Scale(parentTransform.LossyScale(), localScale);

		/// <summary>Moves the transform under a new parent (null: the root), keeping its world position and rotation.</summary>
		public void SetParent(Transform p)
		{
			if (p == parentTransform) return;
			Vector3 pos = position;
			Quaternion rot = rotation;
			SetParentLocal(p);
			position = pos;
			rotation = rot;
		}

		internal void SetParentLocal(Transform p)
		{
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p?.children.Add(this);
			if (p != null && p.gameObject.isPrefab) Host.Prefab(gameObject);
		}
	}
}
