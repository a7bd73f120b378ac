// Stand-in for the Unity engine: Object.Instantiate, which copies an object tree the way Unity's
// serialisation does. Per component: script fields that are public or [SerializeField] (not
// [NonSerialized], static, readonly or const), through the class hierarchy; for the engine's own
// components (namespace UnityEngine/UnityEngine.UI, not scripts) every instance field not marked
// [NonSerialized]. Only serialisable values are copied: primitives, enums, strings, structs of the
// engine or marked [Serializable], UnityEngine.Object references, [Serializable] classes, arrays
// and List<T> of those (deep copies; a null array or list becomes empty, a null [Serializable]
// class a new instance, as after Unity's deserialisation). References to objects inside the cloned
// tree point at their clones; references outside stay. Other fields keep the values the new
// component's constructor gave them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {

	internal static class Cloner {
		const int MaxDepth = 7;
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		internal static Object Instantiate(Object original) {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcRoot = (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneTree(srcRoot, null, map, pairs);
			root.name = srcRoot.name + "(Clone)";
			Transform st = srcRoot.transform, rt = root.transform;
			rt.localPosition = st.position;
			rt.rotation = st.rotation;
			rt.localScale = st.localScale;

			foreach (KeyValuePair<Component, Component> p in pairs) CopyComponent(p.Key, p.Value, map);
			foreach (KeyValuePair<Component, Component> p in pairs) Engine.Register(p.Value);
			Engine.Refresh(root);
			return root;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs) {
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			if (!src.activeSelf) go.SetActive(false);
			Transform s = src.transform, t = go.transform;
			if ((object)parent != null) t.AttachQuietly(parent);
			t.localPosition = s.localPosition;
			t.localScale = s.localScale;
			t.rotation = s.rotation;
			map[src] = go;
			map[s] = t;
			foreach (Component c in src.m_Components) {
				if (c is Transform || c.m_Destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_GameObject = go;
				go.m_Components.Add(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in s.m_Children) CloneTree(child.m_GameObject, t, map, pairs);
			return go;
		}

		static void CopyComponent(Component src, Component dst, Dictionary<Object, Object> map) {
			Behaviour sb = src as Behaviour;
			if ((object)sb != null) ((Behaviour)dst).m_Enabled = sb.m_Enabled;
			foreach (FieldInfo f in SerializedFields(src.GetType()))
				f.SetValue(dst, CopyValue(f.FieldType, f.GetValue(src), map, 0));
		}

		// Engine base classes hold the engine's own bookkeeping, never copied.
		static bool IsEngineBase(Type t) {
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(object);
		}

		static bool IsEngineType(Type t) {
			return t.Assembly == typeof(Object).Assembly && (t.Namespace == "UnityEngine" || t.Namespace == "UnityEngine.UI")
				&& !typeof(MonoBehaviour).IsAssignableFrom(t);
		}

		static FieldInfo[] SerializedFields(Type type) {
			FieldInfo[] result;
			lock (fieldCache) {
				if (fieldCache.TryGetValue(type, out result)) return result;
			}
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType) {
				bool engine = typeof(Component).IsAssignableFrom(t) && IsEngineType(t);
				foreach (FieldInfo f in t.GetFields(Declared)) {
					if (f.IsInitOnly || f.IsLiteral || IsNonSerialized(f)) continue;
					if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (!IsSerializable(f.FieldType)) continue;
					list.Add(f);
				}
			}
			result = list.ToArray();
			lock (fieldCache) fieldCache[type] = result;
			return result;
		}

#pragma warning disable SYSLIB0050
		static bool IsNonSerialized(FieldInfo f) { return (f.Attributes & FieldAttributes.NotSerialized) != 0; }
#pragma warning restore SYSLIB0050

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		static bool IsSerializable(Type t) {
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) {
				Type e = t.GetElementType();
				return t.GetArrayRank() == 1 && !e.IsArray && !IsList(e) && IsSerializable(e);
			}
			if (IsList(t)) {
				Type e = t.GetGenericArguments()[0];
				return !e.IsArray && !IsList(e) && IsSerializable(e);
			}
			if (t.IsPointer || t.IsInterface || t.IsAbstract || typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.IsValueType && t.Assembly == typeof(Object).Assembly && t.Namespace == "UnityEngine") return true;
			if (t.Assembly == typeof(object).Assembly) return false; // .NET's own types (Dictionary, DateTime...)
			if (t.IsGenericTypeDefinition) return false;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object CopyValue(Type type, object value, Dictionary<Object, Object> map, int depth) {
			if (typeof(Object).IsAssignableFrom(type)) {
				if (value == null) return null;
				Object mapped;
				return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			}
			if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)) return value;
			if (depth > MaxDepth) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsArray) {
				Type e = type.GetElementType();
				Array src = (Array)value;
				Array dst = Array.CreateInstance(e, src == null ? 0 : src.Length);
				for (int i = 0; i < dst.Length; i++) dst.SetValue(CopyValue(e, src.GetValue(i), map, depth + 1), i);
				return dst;
			}
			if (IsList(type)) {
				Type e = type.GetGenericArguments()[0];
				IList dst = (IList)Activator.CreateInstance(type);
				if (value != null)
					foreach (object item in (IList)value) dst.Add(CopyValue(e, item, map, depth + 1));
				return dst;
			}
			if (type.IsValueType && type.Assembly == typeof(Object).Assembly) return value;
			// A [Serializable] class or struct: a new instance with its serialised fields copied.
			Type actual = value != null ? value.GetType() : type;
			object copy = NewInstance(actual);
			if (value != null) {
				foreach (FieldInfo f in DataFields(actual))
					f.SetValue(copy, CopyValue(f.FieldType, f.GetValue(value), map, depth + 1));
			}
			return copy;
		}

		static object NewInstance(Type t) {
			if (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance(t, true);
			return RuntimeHelpers.GetUninitializedObject(t);
		}

		// Serialised fields of a plain [Serializable] class or struct.
		static FieldInfo[] DataFields(Type type) {
			FieldInfo[] result;
			lock (fieldCache) {
				if (fieldCache.TryGetValue(type, out result)) return result;
			}
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(Declared)) {
					if (f.IsInitOnly || f.IsLiteral || IsNonSerialized(f)) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (!IsSerializable(f.FieldType)) continue;
					list.Add(f);
				}
			}
			result = list.ToArray();
			lock (fieldCache) fieldCache[type] = result;
			return result;
		}
	}
}
