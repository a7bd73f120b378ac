// Small helpers the scene builders use to place objects, as the Unity editor would have.
// Unity serializes by [Serializable] and [NonSerialized], so those markers are read here.
#pragma warning disable SYSLIB0050
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Make
{
	/// <summary>A new scene object, under parent (or at the root), at a local position.</summary>
	public static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		if (!active) go.SetActive(false);
		return go;
	}

	public static GameObject Obj(string name, GameObject parent, bool active = true)
	{
		return Obj(name, parent.transform, active);
	}

	public static GameObject At(this GameObject go, float x, float y)
	{
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static T At<T>(this T c, float x, float y) where T : Component
	{
		c.transform.localPosition = new Vector3(x, y, 0);
		return c;
	}

	public static GameObject Tag(this GameObject go, string tag)
	{
		go.tag = tag;
		return go;
	}

	public static T Add<T>(this GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	/// <summary>A UI text object.</summary>
	public static Text Txt(GameObject parent, string name, string text = "", bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		Text t = go.AddComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>A UI image object.</summary>
	public static Image Img(GameObject parent, string name, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		return go.AddComponent<Image>();
	}

	/// <summary>A world object with a SpriteRenderer.</summary>
	public static GameObject Sprite(GameObject parent, string name, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	/// <summary>An object with an Animator holding the one state "warningAnim" (the pop-up notes).</summary>
	public static GameObject Warning(GameObject parent, string name)
	{
		GameObject go = Obj(name, parent, false);
		Animator a = go.AddComponent<Animator>();
		a.AddState("warningAnim", 1f, false);
		return go;
	}

	/// <summary>A blank audio clip.</summary>
	public static AudioClip Clip(string name)
	{
		return new AudioClip(name);
	}

	public static AudioClip[] Clips(string name, int count)
	{
		AudioClip[] a = new AudioClip[count];
		for (int i = 0; i < count; i++) a[i] = new AudioClip(name + " (" + i + ")");
		return a;
	}

	/// <summary>
	/// Gives every still-null AudioClip field of c a blank clip named after the field, and every
	/// null or empty AudioClip[] field 3 blank clips.
	/// </summary>
	public static void FillClips(Component c)
	{
		foreach (FieldInfo f in SerializedFields(c.GetType()))
		{
			if (f.FieldType == typeof(AudioClip))
			{
				if (f.GetValue(c) == null) f.SetValue(c, Clip(f.Name));
			}
			else if (f.FieldType == typeof(AudioClip[]))
			{
				AudioClip[] a = (AudioClip[])f.GetValue(c);
				if (a == null || a.Length == 0) f.SetValue(c, Clips(f.Name, 3));
			}
		}
	}

	static readonly Type[] blankTypes = new Type[] {
		typeof(GameObject), typeof(Text), typeof(Image), typeof(Transform),
		typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource)
	};

	/// <summary>
	/// The inspector's blank objects: every still-null public or [SerializeField] field of c of a
	/// type in blankTypes gets its own new child object named after the field (with that
	/// component), placed under parent. [Serializable] class fields
	/// (created when null) and arrays of them that already have a length are filled the same way,
	/// each value under a child named after the field; GameObject/Text/Image arrays that already
	/// have a length get their null slots filled. Fields named in skip are left alone.
	/// </summary>
	public static void Fill(Component c, GameObject parent, params string[] skip)
	{
		FillObject(c, delegate { return parent; }, new HashSet<string>(skip), 0);
	}

	/// <summary>Fill for a [Serializable] class value: its blank objects go directly under parent (fields named in skip are left alone).</summary>
	public static void FillValue(object value, GameObject parent, params string[] skip)
	{
		FillObject(value, delegate { return parent; }, new HashSet<string>(skip), 0);
	}

	/// <summary>
	/// parent() gives the object new blanks go under; for nested values it makes their container
	/// object the first time it is needed, so values needing nothing leave no empty object.
	/// </summary>
	static void FillObject(object target, Func<GameObject> parentOf, HashSet<string> skip, int depth)
	{
		if (depth > 4) return;
		GameObject parentObj = null;
		Func<GameObject> parent = delegate {
			if (parentObj == null) parentObj = parentOf();
			return parentObj;
		};
		foreach (FieldInfo f in SerializedFields(target.GetType()))
		{
			if (skip.Contains(f.Name)) continue;
			Type t = f.FieldType;
			object v = f.GetValue(target);
			if (IsBlankType(t))
			{
				if (IsNull(v)) f.SetValue(target, Blank(t, f.Name, parent()));
			}
			else if (t.IsArray && IsBlankType(t.GetElementType()))
			{
				Array a = (Array)v;
				if (a == null) continue;
				for (int i = 0; i < a.Length; i++)
					if (IsNull(a.GetValue(i))) a.SetValue(Blank(t.GetElementType(), f.Name + " (" + i + ")", parent()), i);
			}
			else if (IsSerializableClass(t))
			{
				if (v == null)
				{
					v = Activator.CreateInstance(t);
					f.SetValue(target, v);
				}
				string name = f.Name;
				FillObject(v, delegate { return Obj(name, parent()); }, skip, depth + 1);
			}
			else if (t.IsArray && IsSerializableClass(t.GetElementType()))
			{
				Array a = (Array)v;
				if (a == null) continue;
				for (int i = 0; i < a.Length; i++)
				{
					object e = a.GetValue(i);
					if (e == null)
					{
						e = Activator.CreateInstance(t.GetElementType());
						a.SetValue(e, i);
					}
					string name = f.Name + " (" + i + ")";
					FillObject(e, delegate { return Obj(name, parent()); }, skip, depth + 1);
				}
			}
		}
	}

	static bool IsNull(object v)
	{
		if (v == null) return true;
		UnityEngine.Object o = v as UnityEngine.Object;
		return o != null ? o == null : false;
	}

	static bool IsBlankType(Type t)
	{
		return Array.IndexOf(blankTypes, t) >= 0;
	}

	static bool IsSerializableClass(Type t)
	{
		return t.IsClass && !t.IsArray && t.IsSerializable && !typeof(UnityEngine.Object).IsAssignableFrom(t)
			&& t != typeof(string) && !t.IsGenericType && t.GetConstructor(Type.EmptyTypes) != null;
	}

	static object Blank(Type t, string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		if (t == typeof(GameObject)) return go;
		if (t == typeof(Transform)) return go.transform;
		return go.AddComponent(t);
	}

	/// <summary>The fields Unity would serialize: public or [SerializeField], not static.</summary>
	static IEnumerable<FieldInfo> SerializedFields(Type type)
	{
		foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (f.IsNotSerialized) continue;
			if (f.IsPublic || f.GetCustomAttributes(typeof(SerializeField), true).Length > 0)
				yield return f;
		}
	}
}
