using System.IO;
using UnityEngine;

// Builds scenes in code, as the engine would load them, and plays touches and keys on them.
static class Scene {
	static readonly string folder = Directory.CreateTempSubdirectory().FullName;
	static int starts;

	// A fresh start: a camera, soundHandLer with four clips and the "SoundPoll" object, the shared flags as the program starts
	// them, new prefs and an empty Resources folder.
	public static AudioSource Fresh() {
		Engine.Reset();
		Screen.width = 720;
		Screen.height = 1280;
		PlayerPrefs.path = Path.Combine(folder, ++starts + ".prefs");
		Resources.folder = Path.Combine(folder, "Resources" + starts);
		AppController.modelNumber = 3;
		AppController.hairColor = -1;
		AppController.isSound = true;
		AppController.gamePlayed = 1;
		AppController.isPurchased = 0;
		AppController.isDialogue = AppController.showPurchaseDialogue = false;
		EscapeScript.isRatus = false;
		selection.isClickAllow = btnShowScroller.isclickAlow = true;
		colorSelection.isAnim = false;
		UnlockedArray.ItemsList.Clear();
		Add("Main Camera").AddComponent<Camera>();
		soundHandLer sounds = Add<soundHandLer>("Sounds", 100, 100);
		sounds.sound = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
		return Add("SoundPoll", 100, 100).audio;
	}

	// An object as the scenes make them: a 1x1 collider, a sprite, an audio source and an animator.
	public static GameObject Add(string name, float x = 0, float y = 0, GameObject parent = null) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<Collider2D>();
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<AudioSource>();
		go.AddComponent<Animator>();
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	public static T Add<T>(string name, float x = 0, float y = 0, GameObject parent = null) where T : Component, new() {
		return Add(name, x, y, parent).AddComponent<T>();
	}

	public static GameObject[] Many(int count) {
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++)
			list[i] = Add("item" + i, 100, 100);
		return list;
	}

	// A blank placeholder file in the Resources folder.
	public static void Resource(string path) {
		string file = Path.Combine(Resources.folder, path + ".png");
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllBytes(file, new byte[0]);
	}

	public static void Frames(int count = 1, float deltaTime = 0.1f) {
		for (int i = 0; i < count; i++)
			Engine.RunFrame(deltaTime);
	}

	public static void Touch(Vector2 at, TouchPhase phase, Vector2 delta = default, float deltaTime = 0.1f) {
		Input.touches = new[] { new UnityEngine.Touch { position = at, phase = phase, deltaPosition = delta, deltaTime = deltaTime } };
		Engine.RunFrame(deltaTime);
	}

	// A touch that begins on the object's collider.
	public static void Tap(GameObject go) {
		Touch(Camera.main.WorldToScreenPoint(go.transform.position), TouchPhase.Began);
	}

	// A touch that begins and ends on a rectangle the GUI drew.
	public static void Press(Rect r) {
		Vector2 at = new Vector2(r.x + r.width / 2, Screen.height - r.y - r.height / 2);
		Touch(at, TouchPhase.Began);
		Touch(at, TouchPhase.Ended);
	}

	public static void Escape() {
		Input.keysUp.Add(KeyCode.Escape);
		Engine.RunFrame(0.1f);
	}
}
