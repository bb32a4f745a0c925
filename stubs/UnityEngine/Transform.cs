// Stand-in for the Unity engine (UnityEngine.Transform): parent and children, local and world
// position, rotation and scale, Translate, Rotate, Find.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Quaternion localRot = Quaternion.identity;

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		internal List<Transform> Children() { return new List<Transform>(children); }

		internal void CopyLocal(Transform other)
		{
			localPosition = other.localPosition;
			localRot = other.localRot;
			localScale = other.localScale;
		}

		// A zero quaternion, which the scripts pass for "no rotation", counts as the identity.
		static Quaternion Valid(Quaternion q)
		{
			return q.x == 0 && q.y == 0 && q.z == 0 && q.w == 0 ? Quaternion.identity : q;
		}

		public Quaternion localRotation { get { return localRot; } set { localRot = Valid(value); } }

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public void SetParent(Transform value)
		{
			bool wasActive = gameObject.activeInHierarchy;
			SetParentQuiet(value);
			bool isActive = gameObject.activeInHierarchy;
			if (isActive && !wasActive) gameObject.Activate();
			if (wasActive && !isActive) gameObject.Deactivate();
		}

		internal void SetParentQuiet(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		public int childCount { get { return children.Count; } }

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public IEnumerator GetEnumerator() { return Children().GetEnumerator(); }

		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.children)
				{
					if (child.name == part && !child.destroyed) { next = child; break; }
				}
				if (next == null) return null;
				current = next;
			}
			return current;
		}

		public Transform FindChild(string path) { return Find(path); }

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPosition + localRot * Vector3.Scale(localScale, point);
			return parentTransform == null ? p : parentTransform.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			p = Quaternion.Inverse(localRot) * (p - localPosition);
			return new Vector3(Divide(p.x, localScale.x), Divide(p.y, localScale.y), Divide(p.z, localScale.z));
		}

		static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? Valid(value) : Quaternion.Inverse(parentTransform.rotation) * Valid(value); }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void Rotate(Vector3 axis, float angle) { localRot = localRot * Quaternion.AngleAxis(angle, axis); }
	}
}
