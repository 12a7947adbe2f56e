// Stand-in for the Unity engine: the player loop that the host drives. It keeps the scene's objects,
// calls Awake/Start/Update and the trigger messages as the engine does, destroys objects and loads
// scenes at the end of a frame, and prints what a player would see and hear as numbered log lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static int Frame { get; private set; }
		public static TextWriter Out = Console.Out;
		// the host builds a scene's objects; it answers false for a scene that is not in the project
		public static Func<string, bool> BuildScene;

		internal static string pendingScene;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> components = new List<Component>();
		static readonly List<GameObject> toDestroy = new List<GameObject>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Log(string line) { Out.WriteLine(Frame + " " + line); }

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static void Register(Component c) { components.Add(c); }
		internal static IEnumerable<Component> Components() { return components; }

		internal static GameObject Find(string name) {
			return objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);
		}

		static void Call(MonoBehaviour mb, string method, params object[] args) {
			Type t = mb.GetType();
			if (!methods.TryGetValue((t, method), out MethodInfo m)) {
				m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(t, method)] = m;
			}
			if (m == null) { return; }
			try {
				m.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				// as the engine: the exception is reported and the other scripts go on
				Log("error " + t.Name + "." + method + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				Console.Error.WriteLine(e.InnerException);
			}
		}

		static IEnumerable<GameObject> Tree(GameObject go) {
			yield return go;
			foreach (Transform c in go.transform.children.ToArray()) {
				foreach (GameObject g in Tree(c.gameObject)) { yield return g; }
			}
		}

		// Awake for the scripts of objects that entered the scene active
		internal static void AwakeTree(GameObject root) {
			foreach (GameObject go in Tree(root).ToArray()) {
				if (!go.activeInHierarchy) { continue; }
				foreach (Component c in go.components.ToArray()) {
					if (c is MonoBehaviour mb && !mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
				}
			}
		}

		internal static void Destroy(Object o) {
			GameObject go = Object.Owner(o);
			if (go != null && !toDestroy.Contains(go)) { toDestroy.Add(go); }
		}

		static void Remove(GameObject root) {
			foreach (GameObject go in Tree(root).ToArray()) {
				go.destroyed = true;
				go.transform.destroyed = true;
				foreach (Component c in go.components) { c.destroyed = true; components.Remove(c); }
				objects.Remove(go);
			}
			if (root.transform.parent != null) { root.transform.parent.children.Remove(root.transform); }
		}

		internal static GameObject Instantiate(GameObject original) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> p in map.ToArray()) {
				if (p.Key is Component src && !(src is Transform)) { ((Component)p.Value).CopyFrom(src); }
			}
			// references inside the copy point into the copy
			foreach (Object o in map.Values) {
				if (!(o is MonoBehaviour mb)) { continue; }
				foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
					if (f.GetValue(mb) is Object v && map.TryGetValue(v, out Object mapped)) { f.SetValue(mb, mapped); }
				}
			}
			AwakeTree(copy);
			return copy;
		}

		static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map) {
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			if (parent != null) { SetParentLocal(go.transform, parent); }
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components) { map[c] = go.AddComponent(c.GetType()); }
			foreach (Transform child in src.transform.children) { Clone(child.gameObject, go.transform, map); }
			return go;
		}

		// ---- the host's side ----

		// puts a child under a parent keeping its local place (as a scene or prefab is laid out)
		public static void SetParentLocal(Transform child, Transform parent) {
			Vector3 lp = child.localPosition, ls = child.localScale;
			child.parent = parent;
			child.localPosition = lp;
			child.localScale = ls;
		}

		// takes an object the host built out of the scene and keeps it as the prefab at that path
		public static void DefinePrefab(string path, GameObject go) {
			foreach (GameObject g in Tree(go)) {
				objects.Remove(g);
				foreach (Component c in g.components) { components.Remove(c); }
			}
			Resources.prefabs[path] = go;
		}

		public static void DefineSprites(string folder, IEnumerable<string> names) {
			Resources.spriteFolders[folder.TrimEnd('/')] = names.Select(n => new Sprite(n)).ToArray();
		}

		public static void SetPlatform(RuntimePlatform p) { Application.platform = p; }
		public static void OpenPrefs(string path) { PlayerPrefs.Open(path); }
		public static void SetKey(KeyCode k, bool down) { if (down) { Input.held.Add(k); } else { Input.held.Remove(k); } }
		public static void SetMouseButton(int button, bool down) { Input.mouse[button] = down; }
		public static void SetMousePosition(Vector3 screen) { Input.mousePos = screen; }
		public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }
		public static void SetTouches(IEnumerable<Vector2> screen) { Input.touchList = screen.Select(p => new Touch { position = p }).ToArray(); }

		// the first active object with this name, else with this tag
		public static GameObject FindActive(string nameOrTag) {
			return Find(nameOrTag) ?? objects.FirstOrDefault(o => !o.destroyed && o.tag == nameOrTag && o.activeInHierarchy);
		}

		// the screen point at the middle of an object's collider (or at its position)
		public static Vector3 ScreenPointOf(GameObject go) {
			Vector2 p = go.transform.position;
			Collider2D col = go.GetComponent<Collider2D>();
			if (col != null && col.Box(out Vector2 min, out Vector2 max)) { p = new Vector2((min.x + max.x) / 2, (min.y + max.y) / 2); }
			return new Vector3((p.x + 2f) * 100f, (p.y + 1.2f) * 100f, 0);
		}

		public static void Start(string scene) {
			Frame = 0;
			LoadScene(scene);
		}

		static void LoadScene(string name) {
			pendingScene = null;
			foreach (GameObject go in objects.ToArray()) {
				if (!go.destroyed && go.transform.parent == null && !go.keep) { Remove(go); }
			}
			toDestroy.Clear();
			contacts.Clear();
			bool known = BuildScene(name);
			Log(known ? "scene " + name + " loaded" : "scene " + name + " loaded empty (its scripts are not in this project)");
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null) { AwakeTree(go); }
			}
		}

		// one frame: Start where due, Update, trigger messages, then destroys and a scene load
		public static void Step() {
			Frame++;
			bool started;
			do {
				started = false;
				foreach (Component c in components.ToArray()) {
					if (c is MonoBehaviour mb && mb.awoken && !mb.started && Runs(mb)) { mb.started = true; started = true; Call(mb, "Start"); }
				}
			} while (started);
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour mb && mb.started && Runs(mb)) { Call(mb, "Update"); }
			}
			Triggers();
			foreach (GameObject go in toDestroy.ToArray()) {
				if (!go.destroyed) { Remove(go); }
			}
			toDestroy.Clear();
			if (pendingScene != null) { LoadScene(pendingScene); }
			Input.NextFrame();
		}

		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		// a collider's body: its topmost ancestor that has a collider (a child's box is part of it)
		static GameObject Body(Collider2D c) {
			GameObject body = c.gameObject;
			for (Transform t = c.transform.parent; t != null; t = t.parent) {
				if (t.gameObject.GetComponent<Collider2D>() != null) { body = t.gameObject; }
			}
			return body;
		}

		static void Triggers() {
			Collider2D[] cols = components.OfType<Collider2D>().Where(c => c.Live).ToArray();
			var boxes = new (Vector2 min, Vector2 max, GameObject body)[cols.Length];
			for (int i = 0; i < cols.Length; i++) {
				cols[i].Box(out boxes[i].min, out boxes[i].max);
				boxes[i].body = Body(cols[i]);
			}
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Length; i++) {
				for (int j = i + 1; j < cols.Length; j++) {
					if (boxes[i].body == boxes[j].body) { continue; }
					if (boxes[i].min.x < boxes[j].max.x && boxes[j].min.x < boxes[i].max.x && boxes[i].min.y < boxes[j].max.y && boxes[j].min.y < boxes[i].max.y) {
						now.Add((cols[i], cols[j]));
					}
				}
			}
			foreach ((Collider2D a, Collider2D b) in now) {
				string msg = contacts.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				Send(a, msg, b);
				Send(b, msg, a);
			}
			foreach ((Collider2D a, Collider2D b) in contacts) {
				if (!now.Contains((a, b))) { Send(a, "OnTriggerExit2D", b); Send(b, "OnTriggerExit2D", a); }
			}
			contacts = now;
		}

		static void Send(Collider2D to, string msg, Collider2D other) {
			if (to.destroyed || !to.gameObject.activeInHierarchy) { return; }
			foreach (Component c in to.gameObject.components.ToArray()) {
				if (c is MonoBehaviour mb && !mb.destroyed) { Call(mb, msg, other); }
			}
		}

		// every active object with a sprite or a text: name, place, sprite, size, colour, enabled (flipped), text
		public static void Dump() {
			foreach (GameObject go in objects) {
				if (go.destroyed || !go.activeInHierarchy) { continue; }
				SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
				UI.Text tx = go.GetComponent<UI.Text>();
				if (sr == null && tx == null) { continue; }
				string line = "dump " + go.name + " pos " + go.transform.position;
				if (sr != null) {
					line += " sprite " + (sr.sprite == null ? "-" : sr.sprite.name) + " size " + sr.size + " color " + sr.color + " enabled " + sr.enabled + (sr.flipX ? " flipX" : "");
				}
				if (tx != null) { line += " text \"" + tx.text.Replace("\n", "\\n") + "\""; }
				Log(line);
			}
		}
	}
}
