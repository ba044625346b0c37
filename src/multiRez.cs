using UnityEngine;

public class multiRez : MonoBehaviour {		
	
	void Awake () {
		// Keeps the screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;	
	}
	
	void Start () {
		// A 9:16 portrait aspect.
		Camera.main.aspect = 0.5625f;
	}
	
	// Update is called once per frame
	void Update () {		
	}
}
