/*
 * Shows and toggles the shared sound setting: Awake matches the sprite and this object's audio to
 * AppController.isSound, and a click while no dialogue or escape popup is open flips the flag,
 * sprite and playback together.
 */
using UnityEngine;

public class btnMusicClick : MonoBehaviour {
	
	public Sprite On;
	public Sprite Off;
	private SpriteRenderer sprendrer;
	
	void Awake () {
		sprendrer = GetComponent<SpriteRenderer>();		
		if(AppController.isSound)
		{
			sprendrer.sprite = On;
			audio.Play ();
		}
		else
		{
			sprendrer.sprite = Off;
			audio.Stop();
		}
		
	}
	
	// Use this for initialization
	void Start () {			
	}
	
	// Update is called once per frame
	void Update () {
		if(!AppController.isDialogue && !EscapeScript.isRatus){
			if(Utility.isClicked_2D (GetComponent<Collider2D>()))
			{				
				if(AppController.isSound)
				{
					sprendrer.sprite = Off;
					AppController.isSound = false;
					audio.Stop();
				}
				else
				{
					sprendrer.sprite = On;
					AppController.isSound = true;
					audio.Play ();
				}
				Utility.SoundPollInitCall();
			}
		}
	}
}
