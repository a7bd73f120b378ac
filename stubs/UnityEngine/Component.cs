// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour (Invoke, InvokeRepeating,
// CancelInvoke, print). The life cycle itself (Awake, OnEnable, Start, Update...) is run by Engine.
using System;

namespace UnityEngine {

	public class Component : Object {
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }

		// A component's name is its GameObject's name.
		public override string name {
			get { return (object)m_GameObject != null ? m_GameObject.name : base.name; }
			set { if ((object)m_GameObject != null) m_GameObject.name = value; else base.name = value; }
		}

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
	}

	public class Behaviour : Component {
		internal bool m_Enabled = true;
		// True between OnEnable and OnDisable: enabled, active in the hierarchy, in the scene and awake.
		internal bool m_Live;

		public bool enabled {
			get { return m_Enabled; }
			set {
				if (m_Enabled == value) return;
				m_Enabled = value;
				Engine.Activate(new System.Collections.Generic.List<Behaviour> { this });
			}
		}

		public bool isActiveAndEnabled { get { return m_Live; } }

		// Hooks for the engine's own behaviours (Animator, AudioSource...), called where a script
		// gets OnEnable/OnDisable.
		internal virtual void EngineEnable() { }
		internal virtual void EngineDisable() { }
	}

	public class MonoBehaviour : Behaviour {
		internal bool m_Awoken;
		internal bool m_Started;

		// Calls the method (public or private, no arguments) after `time` seconds of game time.
		// It fires on an inactive or disabled object too, but not once the object is destroyed.
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }

		// Calls it after `time` seconds, then every repeatRate seconds, until cancelled.
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			if (repeatRate <= 0.00001f) { Debug.LogError("Invoke repeat rate has to be larger than 0.00001F"); return; }
			Engine.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke() { Engine.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
		public bool IsInvoking() { return Engine.IsInvoking(this, null); }
		public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
