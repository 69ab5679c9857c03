// A stand-in for Unity's object model (Object, GameObject, Component, Transform): only what the
// game's scripts call, doing what Unity does with it. The loaded scene is the list GameObject.all.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object o) => o is Object other && this == other;

		public override int GetHashCode() => base.GetHashCode();

		// Copies a GameObject with its children and components; fields that point inside the
		// copied tree point at the copies.
		public static Object Instantiate(Object original)
		{
			var copies = new Dictionary<Object, Object>();
			// This cast throws for anything but a GameObject. Unity's Instantiate also takes a
			// component and copies its whole object.
			GameObject copy = ((GameObject)original).CopyTree(copies);
			copy.name = original.name + "(Clone)";
			foreach (Component c in copies.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, Remap(f.GetValue(c), copies));
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> copies)
		{
			if (value is Object o && copies.TryGetValue(o, out Object copy))
				return copy;
			if (value is Object[] array)
			{
				var list = (Object[])array.Clone();
				for (int i = 0; i < list.Length; i++)
					list[i] = (Object)Remap(list[i], copies);
				return list;
			}
			return value;
		}

		// A GameObject leaves the scene with its children; a component leaves its object.
		public static void Destroy(Object obj)
		{
			// The object leaves the scene at once. Unity waits until the end of the current
			// frame's Update loop.
			if (obj is GameObject g)
			{
				g.transform.parent = null;
				g.Remove();
			}
			else if (obj is Component c && !(c is Transform))
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		public static void DestroyObject(Object obj) => Destroy(obj);

		public static T FindObjectOfType<T>() where T : Object =>
			GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public Transform transform { get; }

		public bool activeSelf => active;

		internal bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			// A new script gets Awake only from the next PlayerLoop.Frame. Unity sends it at once
			// when the object is active.
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>().FirstOrDefault();

		// The object first, then its children in order; active ones only.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>();
			if (active)
			{
				found.AddRange(components.OfType<T>());
				foreach (Transform child in transform.children)
					found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		/// <summary>
		/// Matches the whole name only. Unity also takes a path through parents separated by
		/// slashes.
		/// </summary>
		public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

		internal GameObject CopyTree(Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(name) { active = active };
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.position = transform.position;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				Component cc = c.Copy();
				cc.gameObject = copy;
				copy.components.Add(cc);
				copies[c] = cc;
			}
			foreach (Transform child in transform.children.ToList())
				child.gameObject.CopyTree(copies).transform.parent = copy.transform;
			return copy;
		}

		internal void Remove()
		{
			foreach (Transform child in transform.children)
				child.gameObject.Remove();
			foreach (Component c in components)
				c.destroyed = true;
			destroyed = true;
			all.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component Copy()
		{
			var copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		// The angles turned so far about each axis, in degrees.
		public Vector3 eulerAngles;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Rotate(Vector3 axis, float angle) => eulerAngles = eulerAngles + axis * (angle / axis.magnitude);
	}
}
