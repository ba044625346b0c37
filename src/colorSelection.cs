/*
 * Handles one hair-color choice: a click fires the "click" trigger, and animation events fill the
 * bowl with this color and finally store colorNumber, show the model and restore the sorting
 * order.
 */
using UnityEngine;

public class colorSelection : MonoBehaviour {
	public GameObject BowlColor;
	public Sprite hairColor;
	public int colorNumber;
	/// <summary>
	/// Static, so it is shared by every colorSelection; one running animation blocks clicks on all
	/// of them until atAnimEnd clears it.
	/// </summary>
	public static bool isAnim=false;
	public GameObject model;
	GameObject waterTap;

	Animator anim;
	SpriteRenderer sprendrer;
	// Use this for initialization
	void Start () {
		waterTap=GameObject.Find("waterTabAnim");
		waterTap.GetComponent<AudioSource>().volume=0;
		anim = GetComponent<Animator>();
		isAnim=false;
		sprendrer=BowlColor.GetComponent<SpriteRenderer>();
		sprendrer.sprite=null;
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(collider2D) && !isAnim)
		{
			Utility.SoundPollInitCall();
			isAnim=true;
			anim.SetTrigger("click");
		}
	}
	void atAnimStart(){
		GetComponent<SpriteRenderer>().sortingOrder=4;
	}

	void atAnimEnd(){
		isAnim=false;
		AppController.hairColor=colorNumber;
		model.SetActive(true);
		GetComponent<SpriteRenderer>().sortingOrder=2;
	}
	void startFilling(){
		sprendrer.sprite=hairColor;
		// Keeps RGB but sets alpha to 0, so the new sprite starts invisible before the bowl
		// animator is triggered.
		sprendrer.color=new Color(sprendrer.color.r,sprendrer.color.g,sprendrer.color.b,0);
		BowlColor.GetComponent<Animator>().SetTrigger("click");
	}
	void DipSound(){
		soundHandLer.playClip(0,false);
	}

	void OnDisable(){
		waterTap.GetComponent<AudioSource>().volume=0.14f;
	}
}
