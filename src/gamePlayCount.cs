using UnityEngine;

public class gamePlayCount : MonoBehaviour {
	GameObject gamePlayMusic;
	
	// Use this for initialization
	void Start () {
		// Counts every time this object starts and saves it at once, so the count survives
		// quitting and drives accessory unlocks.
		AppController.gamePlayed++;
		PlayerPrefs.SetInt("GamePlayed",AppController.gamePlayed);
		PlayerPrefs.Save();
		gamePlayMusic=GameObject.Find("GamePlayM");
		// The GamePlayM audio is muted here and set back to full volume in OnDisable.
		gamePlayMusic.GetComponent<AudioSource>().volume=0;
		if(AppController.isSound){
			audio.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnDisable(){
		gamePlayMusic.GetComponent<AudioSource>().volume=1f;
	}
}
