// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
// Only the members that the game's scripts call, plus what the host needs to build scenes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b) {
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			if (an || bn) { return an && bn; }
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

		public static void Destroy(Object o) { Engine.Destroy(o); }
		public static void DontDestroyOnLoad(Object o) {
			GameObject go = Owner(o);
			// Whatever object is passed, its root is kept, even a child; Unity applies this only
			// to root objects and warns about others.
			if (go) { go.transform.root.gameObject.keep = true; }
		}
		// the object itself, or the object a component is on
		internal static GameObject Owner(Object o) { return o is Component c ? c.gameObject : o as GameObject; }
		/// <summary>
		/// Only GameObjects can be cloned here, and passing a component fails the cast, whereas
		/// Unity clones a component's whole GameObject and returns the copied component.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object { return (T)(Object)Engine.Instantiate((GameObject)(Object)original); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		// the host copies the inspector values of built-in components through this when it instantiates
		internal virtual void CopyFrom(Component src) { }
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field: changing it sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal override void CopyFrom(Component src) {
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(src);
					f.SetValue(this, v is Array a ? a.Clone() : v);
				}
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }
		internal bool active = true;
		internal bool keep;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Engine.Register(this);
		}

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) {
			active = value;
			// Deactivating calls nothing, whereas Unity sends OnDisable to the object's
			// behaviours.
			if (value) { Engine.AwakeTree(this); }
		}

		public T GetComponent<T>() where T : class {
			if (transform is T t) { return t; }
			foreach (Component c in components) {
				if (c is T found) { return found; }
			}
			return null;
		}
		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			Engine.Register(c);
			return c;
		}

		public static GameObject Find(string name) { return Engine.Find(name); }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTR;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTR; }
			set {
				// as in the engine, the object keeps its place and size in the world
				Vector3 pos = position, scl = lossyScale;
				parentTR?.children.Remove(this);
				parentTR = value;
				value?.children.Add(this);
				Vector3 ps = value == null ? new Vector3(1, 1, 1) : value.lossyScale;
				localScale = new Vector3(scl.x / ps.x, scl.y / ps.y, scl.z / ps.z);
				position = pos;
			}
		}
		public Transform root { get { return parentTR == null ? this : parentTR.root; } }
		public Vector3 lossyScale {
			get { return parentTR == null ? localScale : Vector3.Scale(parentTR.lossyScale, localScale); }
		}
		public Vector3 position {
			get { return parentTR == null ? localPosition : parentTR.position + Vector3.Scale(parentTR.lossyScale, localPosition); }
			set {
				if (parentTR == null) { localPosition = value; return; }
				Vector3 d = value - parentTR.position, s = parentTR.lossyScale;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Matches only a direct child's exact name, whereas Unity also accepts a slash-separated
		/// path to deeper children.
		/// </summary>
		public Transform Find(string n) {
			foreach (Transform c in children) {
				if (c.gameObject.name == n && !c.destroyed) { return c; }
			}
			return null;
		}
	}
}
