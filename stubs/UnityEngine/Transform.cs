// Stand-in for Unity's Transform: a position and rotation in a parent's space, and the children.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		internal Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 position {
			// World position ignores the parents' scale, while Unity scales the local position by
			// each parent's scale.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		// Keeps the world position and rotation, as Unity's SetParent does by default.
		public void SetParent (Transform newParent) {
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			if (parent != null) parent.children.Remove (this);
			parent = newParent;
			if (parent != null) parent.children.Add (this);
			position = worldPosition;
			rotation = worldRotation;
		}
		public Transform GetChild (int index) {
			return children [index];
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}
		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			float pitch = System.MathF.Atan2 (-d.y, System.MathF.Sqrt (d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler (pitch * Quaternion.degrees, System.MathF.Atan2 (d.x, d.z) * Quaternion.degrees, 0);
		}
		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}
	}
}
