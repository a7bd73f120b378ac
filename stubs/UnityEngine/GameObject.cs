// Stand-in for the Unity engine: GameObject (active state through the hierarchy, tag, layer,
// components, the static Find* lookups and SendMessage).
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public sealed class GameObject : Object {
		internal readonly List<Component> m_Components = new List<Component>();
		readonly Transform m_Transform;
		bool m_ActiveSelf = true;
		int m_Layer;
		internal bool m_IsAsset;            // a prefab root made by Host.Prefab (its children are assets too)
		internal bool m_DontDestroyOnLoad;  // set on roots by DontDestroyOnLoad

		// A new root object in the scene, with a Transform.
		public GameObject(string name) {
			this.name = name;
			tag = "Untagged";
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }

		// Any string is a valid tag here.
		public string tag { get; set; }

		public int layer {
			get { return m_Layer; }
			set {
				if (value < 0 || value > 31) { Debug.LogError("A game object can only be in one layer. The layer needs to be in the range [0...31]"); return; }
				m_Layer = value;
			}
		}

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy {
			get {
				for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf) return false;
				return true;
			}
		}

		// In the scene: not destroyed and not part of a prefab asset.
		internal bool InScene {
			get { return !m_Destroyed && !m_Transform.Root.m_GameObject.m_IsAsset; }
		}

		public void SetActive(bool value) {
			if (m_Destroyed || m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			Engine.Refresh(this);
		}

		// Old Unity API: sets activeSelf on this object and all its descendants.
		public void SetActiveRecursively(bool state) {
			if (m_Destroyed) return;
			SetSelfRecursively(m_Transform, state);
			Engine.Refresh(this);
		}

		static void SetSelfRecursively(Transform t, bool state) {
			t.m_GameObject.m_ActiveSelf = state;
			foreach (Transform c in t.m_Children) SetSelfRecursively(c, state);
		}

		// --- components ---

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		// Outside a scene build, Awake and OnEnable run at once if the object is active in the scene.
		public Component AddComponent(Type componentType) {
			if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract || componentType == typeof(Transform)) {
				Debug.LogError("AddComponent: cannot add " + componentType + " to " + name);
				return null;
			}
			if (m_Destroyed) return null;
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			Engine.Register(c);
			Behaviour b = c as Behaviour;
			if (b != null) Engine.Activate(new List<Behaviour> { b });
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in m_Components) if (c is T && !c.m_Destroyed) return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type) {
			foreach (Component c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			return null;
		}

		// By the type's name (as Unity: the class name).
		public Component GetComponent(string type) {
			foreach (Component c in m_Components) {
				if (c.m_Destroyed) continue;
				for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
					if (t.Name == type || t.FullName == type) return c;
			}
			return null;
		}

		public T[] GetComponents<T>() {
			List<T> list = new List<T>();
			foreach (Component c in m_Components) if (c is T && !c.m_Destroyed) list.Add((T)(object)c);
			return list.ToArray();
		}

		// --- messages ---

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		// Calls methodName (public or private; with the value as its one argument, or without
		// arguments) on every MonoBehaviour of this object. An inactive object receives nothing.
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			if (m_Destroyed || !activeInHierarchy) return;
			bool received = false;
			foreach (Component c in m_Components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb == null || mb.m_Destroyed) continue;
				if (Engine.CallMessage(mb, methodName, value)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// --- static lookups: active scene objects only ---

		// By name (the game looks up no paths).
		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.InScene && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && go.InScene && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && go.InScene && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}
	}
}
