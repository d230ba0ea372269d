// Stand-in for Unity 4's Transform: parent and children, local and world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		Transform parentValue;

		internal Transform parentRaw {
			set {
				if (parentValue != null)
					parentValue.children.Remove(this);
				parentValue = value;
				if (value != null)
					value.children.Add(this);
			}
		}
		// Like Unity's, setting the parent keeps the world position and rotation.
		public Transform parent {
			get { return parentValue; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentRaw = value;
				position = p;
				rotation = r;
			}
		}
		public Transform root { get { return parentValue == null ? this : parentValue.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 lossyScale {
			get { return parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale); }
		}
		public Vector3 position {
			get { return parentValue == null ? localPosition : parentValue.TransformPoint(localPosition); }
			set { localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
			set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>
		/// Scales by lossyScale, which drops the skew that a rotated parent with uneven scale
		/// gives; Unity's TransformPoint uses the full matrix and keeps it.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void Translate(Vector3 translation) { position += TransformDirection(translation); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			if ((worldPosition - position).magnitude > 1e-5f)
				rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
		}
	}
}
