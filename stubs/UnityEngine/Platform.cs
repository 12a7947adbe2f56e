// Stand-in for the Unity engine: Application, Camera, PlayerPrefs, Resources and SceneManager.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum RuntimePlatform { WindowsPlayer, Android, IPhonePlayer }

	public static class Application {
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.WindowsPlayer;
		/// <summary>
		/// Only logs the address, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Log("open URL " + url); }
	}

	public class Camera {
		public static Camera main { get; } = new Camera();
		// the screen is 400 x 240 pixels; the view shows world x -2..2, y -1.2..1.2
		public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3(p.x / 100f - 2f, p.y / 100f - 1.2f, 0); }
	}

	// ints kept in a file (one "key=value" per line); read at start, written by Save()
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		internal static string file;

		internal static void Open(string path) {
			file = path;
			values.Clear();
			if (!File.Exists(path)) { return; }
			foreach (string line in File.ReadAllLines(path)) {
				int eq = line.LastIndexOf('=');
				if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) { values[line.Substring(0, eq)] = v; }
			}
		}
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void Save() {
			if (file != null) { File.WriteAllLines(file, values.OrderBy(p => p.Key, System.StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value)); }
			Engine.Log("settings saved");
		}
	}

	public static class Resources {
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static readonly Dictionary<string, Sprite[]> spriteFolders = new Dictionary<string, Sprite[]>();
		internal static string root = Path.Combine(System.AppContext.BaseDirectory, "Assets", "Resources");

		public static Object Load(string path) {
			if (prefabs.TryGetValue(path, out GameObject prefab)) { return prefab; }
			string file = Path.Combine(root, path + ".csv");
			// Only prefabs registered by the host and .csv files are found, whereas Unity loads
			// any asset type and any text file extension.
			return File.Exists(file) ? new TextAsset(Path.GetFileName(path), File.ReadAllText(file)) : null;
		}
		public static T[] LoadAll<T>(string path) where T : Object {
			return spriteFolders.TryGetValue(path.TrimEnd('/'), out Sprite[] s) ? s.OfType<T>().ToArray() : new T[0];
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
	}
}
