using UnityEngine;

public class Utility {

	public static bool isTouched() {
		return Input.touchCount > 0;
	}

	public static TouchPhase getTouched_Phase2D(int index) {
		return Input.touches[index].phase;
	}

	// The world position of the first touch.
	public static Vector2 getPositionVector2() {
		return Camera.main.ScreenToWorldPoint(Input.touches[0].position);
	}

	// True when the first touch began this frame inside the collider.
	public static bool isClicked_2D(Collider2D col) {
		return isTouched() && getTouched_Phase2D(0) == TouchPhase.Began && col.bounds.Contains(getPositionVector2());
	}

	// Plays the click sound of the "SoundPoll" object while sound is on.
	public static void SoundPollInitCall() {
		if(AppController.isSound) {
			GameObject.Find("SoundPoll").audio.Play();
		}
	}
}
