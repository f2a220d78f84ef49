// Stand-in for Unity 3's UnityEngine (not Unity's code): Transform, the position, rotation and scale of an object in its hierarchy.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		internal Transform parentTransform;
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal IEnumerable<Transform> Descendants() {
			yield return this;
			foreach (Transform child in children.ToArray())
				foreach (Transform t in child.Descendants()) yield return t;
		}

		// Setting the parent keeps the world position and rotation, as Unity 3 does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		/// <summary>
		/// lossyScale is internal in this stub, unlike Unity, which exposes it as a public
		/// read-only property.
		/// </summary>
		internal Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 TransformPoint(Vector3 point) {
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform == null ? p : parentTransform.TransformPoint(p);
		}
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }

		public Vector3 InverseTransformPoint(Vector3 point) {
			Vector3 p = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			p = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(Divide(p.x, localScale.x), Divide(p.y, localScale.y), Divide(p.z, localScale.z));
		}
		static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }

		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
		public void Translate(Vector3 translation) { position = position + TransformDirection(translation); }

		public void LookAt(Transform target) { LookAt(target, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) {
			Vector3 direction = target.position - position;
			if (direction.sqrMagnitude > 0) rotation = Quaternion.LookRotation(direction, worldUp);
		}
	}
}
