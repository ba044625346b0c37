/*
 * Buttons gated by the static isClickAllow: the hair button opens the scroller, and the other
 * button loads level 6 additively once hair is selected; otherwise it plays clip 2 and shows the
 * hand.
 */
using UnityEngine;

public class selection : MonoBehaviour {
	public static bool isHairSelected;
	public static bool isClickAllow=true;
	public bool isHair = false;
	public GameObject hairScroller;
	public GameObject hand;

	void Start () {
		isHairSelected = false;
		isClickAllow=true;
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(collider2D)&&isClickAllow){
			
			if(isHair){
				Utility.SoundPollInitCall();
				hairScroller.SetActive(true);
				isClickAllow=false;
			}
			else if(!isHair&&isHairSelected==true){
				Utility.SoundPollInitCall();
				isClickAllow=false;
				Application.LoadLevelAdditive(6);
			}
			else if(!isHair&&isHairSelected==false){
				soundHandLer.playClip(2,false);
				hand.SetActive(true);
			}
			
		}
	}
}
