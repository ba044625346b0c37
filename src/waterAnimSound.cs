using UnityEngine;

public class waterAnimSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Plays only when sound is enabled.
		if(AppController.isSound){
			audio.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
