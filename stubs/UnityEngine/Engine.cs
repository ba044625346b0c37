// Stand-in for the Unity engine: the host's side of it. The scene, the life cycle called by name,
// one frame at a time, and the end of the frame (destroys, level loads, input cleared).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static int levelToLoad = -1;

		// A fresh start: an empty scene, no input, time 0, prefs read again from their file.
		public static void Reset() {
			scene.Clear();
			behaviours.Clear();
			coroutines.Clear();
			destroyed.Clear();
			levelToLoad = -1;
			Time.time = 0;
			Input.touches = new Touch[0];
			Input.keysUp.Clear();
			Application.loadedLevel = -1;
			Application.quitRequested = false;
			PlayerPrefs.values = null;
			Debug.logged.Clear();
		}

		public static void RunFrame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour b in Active(behaviours.Where(b => !b.awoken)))
				Enable(b);
			foreach (MonoBehaviour b in Active(behaviours.Where(b => b.awoken && !b.started))) {
				b.started = true;
				Call(b, "Start");
			}
			MonoBehaviour[] running = Active(behaviours.Where(b => b.started));
			var resuming = coroutines.ToArray();
			foreach (MonoBehaviour b in running)
				if (b.gameObject.activeInHierarchy)
					Call(b, "Update");
			foreach (var c in resuming)
				if (coroutines.Contains(c) && (!c.Key.gameObject.activeInHierarchy || !c.Value.MoveNext()))
					coroutines.Remove(c);
			GUI.drawn.Clear();
			// OnGUI runs once a frame here; Unity can call it several times a frame, once per GUI
			// event such as layout and repaint.
			foreach (MonoBehaviour b in Active(running))
				Call(b, "OnGUI");
			foreach (GameObject go in destroyed)
				Remove(go, true);
			destroyed.Clear();
			if (levelToLoad >= 0) {
				foreach (GameObject go in scene.Where(go => !Kept(go)).ToArray())
					Remove(go, false);
				Application.loadedLevel = levelToLoad;
				levelToLoad = -1;
			}
			Input.touches = new Touch[0];
			Input.keysUp.Clear();
		}

		static MonoBehaviour[] Active(IEnumerable<MonoBehaviour> list) {
			return list.Where(b => b.gameObject.activeInHierarchy).ToArray();
		}

		static bool Kept(GameObject go) {
			return go.kept || (go.transform.parent != null && Kept(go.transform.parent.gameObject));
		}

		/// <summary>
		/// OnDestroy is never called here, unlike Unity; and on a level load, where disable is
		/// false, not even OnDisable is.
		/// </summary>
		static void Remove(GameObject go, bool disable) {
			foreach (Transform child in go.transform.children.ToArray())
				Remove(child.gameObject, disable);
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>()) {
				if (disable && b.awoken && go.activeInHierarchy)
					Call(b, "OnDisable");
				behaviours.Remove(b);
				coroutines.RemoveAll(c => c.Key == b);
			}
			scene.Remove(go);
		}

		internal static void Enable(MonoBehaviour b) {
			if (!b.awoken) {
				b.awoken = true;
				Call(b, "Awake");
			}
			Call(b, "OnEnable");
		}

		// Calls the method of that name whatever its access, with the value where it takes one.
		internal static bool Call(object target, string name, object value = null) {
			MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			try {
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}
}
