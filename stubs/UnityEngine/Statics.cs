// Stand-in for the Unity engine: its static services. The host sets the screen and the input.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Screen {
		public static int width = 720, height = 1280, sleepTimeout;
	}

	// Set by the host for the next frame; cleared at its end.
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static List<KeyCode> keysUp = new List<KeyCode>();

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyUp(KeyCode key) {
			return keysUp.Contains(key);
		}
	}

	public static class Time {
		public static float time, deltaTime;
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t) {
			t = t < 0 ? 0 : t > 1 ? 1 : t;
			return a + (b - a) * t;
		}

		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }

		public static int FloorToInt(float f) {
			return (int)System.Math.Floor(f);
		}
	}

	public static class Debug {
		public static List<string> logged = new List<string>();

		public static void Log(object message) {
			logged.Add(message.ToString());
			System.Console.WriteLine(message);
		}
	}

	public static class Application {
		public static int loadedLevel = -1;
		public static bool quitRequested;

		public static void LoadLevel(int index) {
			Engine.levelToLoad = index;
		}

		// There are no scene files to add, so only the level is recorded.
		public static void LoadLevelAdditive(int index) {
			loadedLevel = index;
		}

		public static void Quit() {
			quitRequested = true;
		}
	}

	// Int values by key, written by Save to a file that a later start reads back.
	public static class PlayerPrefs {
		public static string path = "player.prefs";
		internal static Dictionary<string, int> values;

		static Dictionary<string, int> Values() {
			if (values == null)
				values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			return values;
		}

		public static void SetInt(string key, int value) {
			Values()[key] = value;
		}

		public static int GetInt(string key, int defaultValue = 0) {
			int value;
			return Values().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void Save() {
			File.WriteAllLines(path, Values().Select(p => p.Key + "=" + p.Value));
		}
	}

	// Loads from the folder Resources: a file of that path, with any extension.
	public static class Resources {
		public static string folder = "Resources";

		public static T Load<T>(string path) where T : Object, new() {
			string file = Path.Combine(folder, path);
			string dir = Path.GetDirectoryName(file);
			bool found = Directory.Exists(dir) && Directory.GetFiles(dir).Any(f => Path.GetFileName(f) == Path.GetFileName(file) || Path.GetFileNameWithoutExtension(f) == Path.GetFileName(file));
			return found ? new T { name = path } : null;
		}
	}
}
