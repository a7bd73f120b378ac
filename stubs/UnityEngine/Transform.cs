// Stand-in for the Unity engine: Transform (parent and ordered children, local and world position
// and scale; rotation is kept per object). A child's world position is its parent's world position
// plus the parent's world scale times its local position, component by component.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		Vector3 m_LocalPosition;
		Vector3 m_LocalScale = new Vector3(1f, 1f, 1f);
		Quaternion m_Rotation = Quaternion.identity;

		internal Transform() { }

		public Transform parent {
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		internal Transform Root {
			get {
				Transform t = this;
				while ((object)t.m_Parent != null) t = t.m_Parent;
				return t;
			}
		}

		public int childCount { get { return m_Children.Count; } }

		public Transform GetChild(int index) {
			if (index < 0 || index >= m_Children.Count) throw new UnityException("Transform child out of bounds");
			return m_Children[index];
		}

		// A direct child by name, or a path "a/b" of names down the hierarchy (inactive ones too).
		public Transform Find(string n) {
			Transform t = this;
			foreach (string part in n.Split('/')) {
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.m_Children) if (c.m_GameObject.name == part) { next = c; break; }
				if ((object)next == null) return null;
				t = next;
			}
			return t;
		}

		public void SetParent(Transform p) { SetParent(p, true); }

		// worldPositionStays: keep the world position and scale (else keep the local values).
		public void SetParent(Transform p, bool worldPositionStays) {
			if (p == null) p = null; // a destroyed parent counts as none
			for (Transform t = p; (object)t != null; t = t.m_Parent) {
				if ((object)t == this) { Debug.LogError("SetParent: cannot parent " + name + " under itself or its child"); return; }
			}
			if ((object)p == (object)m_Parent) return;
			Vector3 worldPos = position;
			Vector3 worldScale = lossyScale;
			if ((object)m_Parent != null) m_Parent.m_Children.Remove(this);
			m_Parent = p;
			if ((object)p != null) p.m_Children.Add(this);
			if (worldPositionStays) {
				position = worldPos;
				m_LocalScale = (object)p == null ? worldScale : Divide(worldScale, p.lossyScale);
			}
			Engine.Refresh(m_GameObject);
		}

		// Used by Instantiate: no life-cycle refresh.
		internal void AttachQuietly(Transform p) {
			m_Parent = p;
			p.m_Children.Add(this);
		}

		public Vector3 localPosition {
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Vector3 position {
			get {
				if ((object)m_Parent == null) return m_LocalPosition;
				return m_Parent.position + Vector3.Scale(m_Parent.lossyScale, m_LocalPosition);
			}
			set {
				if ((object)m_Parent == null) m_LocalPosition = value;
				else m_LocalPosition = Divide(value - m_Parent.position, m_Parent.lossyScale);
			}
		}

		public Vector3 localScale {
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Vector3 lossyScale {
			get {
				if ((object)m_Parent == null) return m_LocalScale;
				return Vector3.Scale(m_Parent.lossyScale, m_LocalScale);
			}
		}

		// One rotation per object (the parents' rotations are not combined).
		public Quaternion rotation {
			get { return m_Rotation; }
			set { m_Rotation = value; }
		}

		// Rotates by these Euler angles (degrees) around the object's own axes.
		public void Rotate(Vector3 eulers) { m_Rotation = m_Rotation * Quaternion.Euler(eulers); }

		static Vector3 Divide(Vector3 v, Vector3 s) {
			return new Vector3(s.x != 0f ? v.x / s.x : 0f, s.y != 0f ? v.y / s.y : 0f, s.z != 0f ? v.z / s.z : 0f);
		}
	}

	public class UnityException : System.Exception {
		public UnityException(string message) : base(message) { }
	}
}
