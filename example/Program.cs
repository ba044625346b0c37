// The program's start. It does the engine's part and no more: it builds the menu scene in code
// from the project's scripts, plays a fixed list of touches and keys on it, and prints what
// changed after each.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Each object gets a collider, a sprite renderer and an audio source, so scripts reading
	/// collider2D, audio or the SpriteRenderer always find one. Objects at (100, 100) lie far
	/// outside the camera's view of about ±2.8 by ±5 units, so no tap reaches them.
	/// </summary>
	static GameObject Add(string name, float x = 0, float y = 0) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<Collider2D>();
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<AudioSource>();
		return go;
	}

	/// <summary>
	/// The touch has phase Began, which Utility.isClicked_2D needs (GUI buttons want Ended), and
	/// lasts one frame, as RunFrame clears input at its end. Example: play at (0, -4) becomes
	/// screen (360, 128) on the 720 by 1280 screen.
	/// </summary>
	static void Tap(GameObject go) {
		Input.touches = new[] { new Touch { position = Camera.main.WorldToScreenPoint(go.transform.position), phase = TouchPhase.Began } };
		Engine.RunFrame(0.1f);
	}

	static void Escape() {
		Input.keysUp.Add(KeyCode.Escape);
		Engine.RunFrame(0.1f);
	}

	public static void Main() {
		// Camera.main takes the first scene object with a Camera, so this one, at the origin,
		// places every tap.
		GameObject camera = Add("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<multiRez>();
		Add("AppController", 100, 100).AddComponent<AppController>();
		// Utility.SoundPollInitCall finds this object by name and plays its audio.
		Add("SoundPoll", 100, 100);
		soundHandLer sounds = Add("Sounds", 100, 100).AddComponent<soundHandLer>();
		sounds.sound = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
		UnlockedArray unlocks = Add("UnlockedArray", 100, 100).AddComponent<UnlockedArray>();
		// All four fields share this one array.
		unlocks.Heal = unlocks.Socks = unlocks.Vamp = unlocks.Decoration = new[] { 1, 3, 5 };

		GameObject[] models = Enumerable.Range(0, 4).Select(i => Add("model " + i, 0, 2)).ToArray();
		GameObject nail = Add("nail", 0, 2);
		GeekSelection[] modelButtons = new GeekSelection[4];
		for (int i = 0; i < 4; i++) {
			// Buttons sit at x -1.8, -0.6, 0.6 and 1.8; being 1 unit wide, neighbours stay 0.2
			// apart.
			modelButtons[i] = Add("model button " + i, -1.8f + i * 1.2f, -2).AddComponent<GeekSelection>();
			modelButtons[i].modelNumber = i;
			modelButtons[i].Models = models;
			modelButtons[i].nail = nail;
		}
		btnMusicClick music = Add("sound button", 2, 4).AddComponent<btnMusicClick>();
		music.On = new Sprite { name = "sound on" };
		music.Off = new Sprite { name = "sound off" };
		EscapeScript escape = Add("escape", 100, 100).AddComponent<EscapeScript>();
		escape.ratusDialogue = Add("rate-us dialogue", 100, 100);
		btnCancel cancel = Add("cancel", 0, 0).AddComponent<btnCancel>();
		cancel.transform.parent = escape.ratusDialogue.transform;
		cancel.parent = escape.ratusDialogue;
		// Done before any frame, so no behaviour has woken and none gets OnDisable; the child
		// cancel button is inactive along with the dialogue.
		escape.ratusDialogue.SetActive(false);
		LevelChange play = Add("play", 0, -4).AddComponent<LevelChange>();
		play.LevelNumber = 1;

		string[] steps = { "start", "choose model 1", "turn the sound off", "Escape", "tap play while the dialogue is open", "Escape", "tap play" };
		Action[] actions = { () => Engine.RunFrame(0.1f), () => Tap(modelButtons[1].gameObject), () => Tap(music.gameObject), Escape, () => Tap(play.gameObject), Escape, () => Tap(play.gameObject) };
		// All null, so the first step reports every line.
		string[] before = new string[5];
		for (int i = 0; i < steps.Length; i++) {
			actions[i]();
			string[] now = {
				"model shown: " + string.Join(", ", models.Where(m => m.activeSelf).Select(m => m.name)),
				"nail layer: " + nail.GetComponent<SpriteRenderer>().sortingLayerName,
				"sound: " + (AppController.isSound ? "on" : "off"),
				"rate-us dialogue: " + (escape.ratusDialogue.activeSelf ? "open" : "closed"),
				"level loaded: " + (Application.loadedLevel < 0 ? "none" : Application.loadedLevel.ToString()),
			};
			string[] changed = now.Where((line, n) => line != before[n]).ToArray();
			Console.WriteLine(steps[i] + " -> " + (changed.Length == 0 ? "nothing changed" : string.Join("; ", changed)));
			before = now;
		}
	}
}
