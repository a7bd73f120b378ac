// Stand-in for the Unity engine: Time, Debug, Application, PlayerPrefs (kept in a text file),
// Input (no keyboard on the host), QualitySettings, SystemInfo, Resources, WWW.EscapeURL and
// UnityEngine.SceneManagement.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;

namespace UnityEngine {

	public static class Time {
		static float s_TimeScale = 1f;

		public static float timeScale {
			get { return s_TimeScale; }
			set {
				if (value < 0f || value > 100f) { Debug.LogError("Time.timeScale is out of range. The value must be between 0.0 and 100.0."); return; }
				s_TimeScale = value;
			}
		}

		public static float fixedDeltaTime { get { return 0.02f; } }

		internal static void ResetSettings() { s_TimeScale = 1f; }
	}

	// One line on standard output per message.
	public static class Debug {
		public static void Log(object message) { Console.Out.WriteLine(Text(message)); }
		public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + Text(message)); }
		public static void LogError(object message) { Console.Out.WriteLine("Error: " + Text(message)); }
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
	}

	public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

	public static class Application {
		public static string version { get { return "1.0"; } }
		public static int targetFrameRate = -1;

		// Loads scene `index` at the end of the current frame (see Host.LoadScene).
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }

		// Nothing is opened; the URL is printed.
		public static void OpenURL(string url) { Console.Out.WriteLine("OpenURL: " + url); }

		// Reachable when this machine has a network interface up other than loopback (and a test
		// has not set Host.NoNetwork).
		public static NetworkReachability internetReachability {
			get {
				if (Host.NoNetwork) return NetworkReachability.NotReachable;
				try {
					foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces()) {
						if (ni.OperationalStatus == OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
							return NetworkReachability.ReachableViaLocalAreaNetwork;
					}
				} catch (Exception) { }
				return NetworkReachability.NotReachable;
			}
		}
	}

	// Ints and strings by key. With Host.PrefsPath set they are kept in that file, one
	// line per key ("i" or "s", tab, key, tab, value; tabs, newlines and backslashes escaped),
	// rewritten on every change.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		internal static string path;

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) {
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) {
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static void SetString(string key, string value) { values[key] = value ?? ""; Save(); }


		public static void Save() {
			if (path == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in values) {
				string kind, text;
				if (kv.Value is int) { kind = "i"; text = ((int)kv.Value).ToString(CultureInfo.InvariantCulture); }
				else { kind = "s"; text = (string)kv.Value; }
				sb.Append(kind).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			string tmp = path + ".tmp";
			File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
			File.Move(tmp, path, true);
		}

		// Forgets the cached prefs and reads them from the file (if it exists). null: none, in memory.
		internal static void Load(string file) {
			values.Clear();
			path = file;
			if (file == null || !File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file, Encoding.UTF8)) {
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), text = Unescape(parts[2]);
				int i;
				if (parts[0] == "i" && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) values[key] = i;
				else if (parts[0] == "s") values[key] = text;
			}
		}

		static string Escape(string s) {
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s) {
			if (s.IndexOf('\\') < 0) return s;
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) {
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				} else sb.Append(c);
			}
			return sb.ToString();
		}
	}

	public enum KeyCode { Space = 32, C = 99, RightArrow = 275, LeftArrow = 276 }

	// The host has no keyboard: no key is ever down.
	public static class Input {
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
	}

	public enum QualityLevel { Fastest = 0, Good = 3 }

	public static class QualitySettings {
		public static QualityLevel currentLevel = QualityLevel.Good;
	}

	public static class SystemInfo {
		public static string deviceModel { get { return "PC"; } }
	}

	public static class Resources {
		public static void UnloadUnusedAssets() { }
	}

	public class WWW {
		// URL-encodes as Unity does: UTF-8 percent escapes, spaces as '+'.
		public static string EscapeURL(string s) {
			return Uri.EscapeDataString(s ?? "").Replace("%20", "+");
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(int sceneBuildIndex) { Application.LoadLevel(sceneBuildIndex); }
	}
}
