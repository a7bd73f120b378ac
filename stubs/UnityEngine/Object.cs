// Stand-in for the Unity engine: UnityEngine.Object (the base of every engine object, with Unity's
// null semantics for destroyed objects) and its statics Instantiate, Destroy, DontDestroyOnLoad,
// FindObjectOfType and FindObjectsOfType; also the attributes SerializeField and Header.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		string m_Name = "";
		// Set when the object is destroyed: from then on it compares equal to null and converts to false.
		internal bool m_Destroyed;

		public virtual string name {
			get { return m_Name; }
			set { m_Name = value; }
		}

		// A destroyed object is "null", as in Unity.
		public static bool operator ==(Object x, Object y) {
			bool xNull = (object)x == null || x.m_Destroyed;
			bool yNull = (object)y == null || y.m_Destroyed;
			if (xNull || yNull) return xNull && yNull;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object o) { return (object)o != null && !o.m_Destroyed; }

		public override bool Equals(object other) {
			if (other != null && !(other is Object)) return false;
			return this == (Object)other;
		}
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// Clones a GameObject tree (the game clones no other object) as Unity's serialisation does;
		// the clone is in the scene, named "<name>(Clone)", and gets Awake/OnEnable if it is active.
		public static Object Instantiate(Object original) { return Cloner.Instantiate(original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Instantiate(original); }

		// Destroys a GameObject (with its children) or a component at the end of the frame.
		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		// Keeps the object's (root) GameObject across Application.LoadLevel.
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component) go = ((Component)target).gameObject;
			if (go == null) return;
			if (go.transform.parent != null) {
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
				return;
			}
			go.m_DontDestroyOnLoad = true;
		}

		// The first component of that type (or GameObject) on an active scene object, or null.
		public static Object FindObjectOfType(Type type) {
			foreach (Object o in Engine.FindAll(type)) return o;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		// All of them, as an array whose element type is `type` (so `as AudioSource[]` works).
		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach (Object o in Engine.FindAll(type)) found.Add(o);
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
	}

	// Makes a private field serialised (copied by Instantiate).
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	// Inspector heading; no effect here.
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
