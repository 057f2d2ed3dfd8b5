// Engine stand-in: the base object, game objects and their components, with the engine's rules
// for null checks on destroyed objects, cloning, finding and the Awake/OnEnable messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original)
		{
			// An Object that is neither a GameObject nor a Component fails this cast, unlike
			// Unity, which can clone any Object, such as a material.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject clone = Clone(source, map);
			foreach (Object copy in map.Values) if (copy is Component c) Remap(c, map);
			clone.name = source.name + "(Clone)";
			Engine.AddRoot(clone);
			clone.Wake();
			return map[original];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Instantiate(original);
			Transform t = clone is GameObject g ? g.transform : ((Component)clone).transform;
			t.position = position;
			t.rotation = rotation;
			return clone;
		}

		static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name, false) { tag = source.tag };
			go.activeSelf = source.activeSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component copy = c.Copy();
				copy.Attach(go);
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, map).transform.SetParent(go.transform, false);
			return go;
		}

		/// <summary>Points a clone's references into the copied hierarchy at the copies, as the engine does.</summary>
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object m)) f.SetValue(c, m);
					else if (v is Array a && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
					{
						var copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) copy.SetValue(me, i);
						f.SetValue(c, copy);
					}
				}
			}
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (obj != null) Engine.ScheduleDestroy(obj, t);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T found) return found;
			return null;
		}

		internal virtual void DestroyNow() { destroyed = true; }

		public override bool Equals(object other) { return other is Object o ? ReferenceEquals(this, o) : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			transform.Attach(this);
			components.Add(transform);
			if (inScene) Engine.AddRoot(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool inScene { get { return !destroyed && Engine.IsRoot(transform.root.gameObject); } }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool before = activeInHierarchy;
			activeSelf = value;
			if (before == activeInHierarchy || !inScene) return;
			if (value) Wake();
			else foreach (MonoBehaviour m in GetComponentsInChildren<MonoBehaviour>(true))
					if (m.awoken && m.enabled) m.Send("OnDisable");
		}

		/// <summary>Awake, then OnEnable, for each script of this active hierarchy that has not woken yet.</summary>
		internal void Wake()
		{
			if (Engine.loading || !activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour m) m.Wake();
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Wake();
		}

		public bool CompareTag(string t) { return tag == t; }

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T found) return found;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in components) if (c is T found) list.Add(found);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>(GetComponents<T>());
			foreach (Transform child in transform.children)
				if (includeInactive || child.gameObject.activeSelf)
					list.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
			return list.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.Attach(this);
			components.Add(c);
			if (c is MonoBehaviour m && inScene && activeInHierarchy && !Engine.loading) m.Wake();
			return c;
		}

		/// <summary>Calls the method on every script of this object; it is an error if none has it.</summary>
		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour m) received |= m.Send(methodName);
			// Here scripts get the call even when the object is inactive, whereas Unity sends no
			// messages to inactive objects.
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			// A name containing '/' is compared whole here, whereas Unity reads it as a path
			// through the hierarchy.
			foreach (GameObject go in Engine.SceneObjects())
				if (go.activeInHierarchy && go.name == name) return go;
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined in the project gives null here, whereas Unity throws.
			foreach (GameObject go in Engine.SceneObjects())
				if (go.activeInHierarchy && go.tag == tag) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			if (inScene && activeInHierarchy)
				foreach (MonoBehaviour m in GetComponentsInChildren<MonoBehaviour>(true))
					if (m.awoken && m.enabled) m.Send("OnDisable");
			transform.SetParent(null, true);
			Engine.RemoveRoot(this);
			MarkDestroyed();
		}

		void MarkDestroyed()
		{
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			foreach (Transform child in transform.children) child.gameObject.MarkDestroyed();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		internal void Attach(GameObject go) { gameObject = go; destroyed = false; }
		/// <summary>
		/// MemberwiseClone copies every field, private unserialized ones included, and leaves
		/// reference-type fields such as lists shared with the original. Unity copies only
		/// serialized fields, gives serialized lists their own copies and leaves the other fields
		/// at their defaults.
		/// </summary>
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }

		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(false); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

		internal override void DestroyNow()
		{
			// Destroying a Transform silently does nothing here, whereas Unity logs an error that
			// the transform may not be destroyed.
			if (this is Transform) return;
			if (this is MonoBehaviour m && m.awoken && m.enabled && gameObject.activeInHierarchy) m.Send("OnDisable");
			gameObject.components.Remove(this);
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy) m.Send(value ? "OnEnable" : "OnDisable");
			}
		}
	}
}
