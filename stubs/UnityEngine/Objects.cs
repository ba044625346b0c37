// Stand-in for the Unity engine: objects, components and behaviours, written from the scripts' calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Only a GameObject can be destroyed here: a component throws InvalidCastException, where
		/// Unity removes just that component. Removal waits for the end of the frame, as in Unity.
		/// </summary>
		public static void Destroy(Object obj) {
			Engine.destroyed.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object obj) {
			(obj as GameObject ?? ((Component)obj).gameObject).kept = true;
		}
	}

	public class GameObject : Object {
		public bool activeSelf = true;
		public Transform transform;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			if (component is MonoBehaviour)
				Engine.behaviours.Add(component as MonoBehaviour);
			return component;
		}

		// Awake and OnEnable at once for the behaviours this turns on, OnDisable for those it turns off.
		public void SetActive(bool value) {
			var before = new HashSet<MonoBehaviour>(Engine.behaviours.Where(b => b.gameObject.activeInHierarchy));
			activeSelf = value;
			foreach (MonoBehaviour b in Engine.behaviours.ToArray()) {
				bool now = b.gameObject.activeInHierarchy;
				if (now && !before.Contains(b))
					Engine.Enable(b);
				else if (!now && before.Contains(b) && b.awoken)
					Engine.Call(b, "OnDisable");
			}
		}

		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				received |= Engine.Call(b, methodName, value);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) {
			return Engine.scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext())
				Engine.coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
		}

		public void StopCoroutine(IEnumerator routine) {
			Engine.coroutines.RemoveAll(c => c.Value == routine);
		}
	}

	public class Transform : Component {
		/// <summary>
		/// A plain field: a child keeps its own position when its parent moves, unlike Unity, where
		/// position is the world position and follows the parent.
		/// </summary>
		public Vector3 position;
		Transform _parent;
		internal List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return _parent; }
			set {
				if (_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Transform GetChild(int index) {
			return children[index];
		}
	}
}
