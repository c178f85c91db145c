// Stand-in for Unity's engine (UnityEngine): Transform, the pose and hierarchy of a GameObject.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world position and rotation; null detaches.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			// Only world position and rotation are kept here; localScale is left as it was,
			// whereas Unity also adjusts it to keep the world scale.
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentRaw(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParentRaw(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		internal Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void SetSiblingIndex(int index)
		{
			// A root keeps its place here; Unity reorders it among the scene's root objects.
			if (parentTransform == null)
				return;
			List<Transform> list = parentTransform.children;
			list.Remove(this);
			list.Insert(Mathf.Clamp(index, 0, list.Count), this);
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform == null ? p : parentTransform.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = (parentTransform == null ? point : parentTransform.InverseTransformPoint(point)) - localPosition;
			p = Quaternion.Inverse(localRotation) * p;
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.sqrMagnitude > 1e-12f)
				rotation = Quaternion.LookRotation(direction);
		}

		public void Translate(Vector3 translation) { position += rotation * translation; }
	}
}
