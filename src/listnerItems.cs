/*
 * Accessory picker item. On a click, and only while no purchase dialogue is open, it puts its
 * number into the bracelet, bag, glasses or necklace slot if enough games have been played or the
 * app is purchased. Otherwise it plays the fail clip and requests the purchase dialogue with the
 * games still needed.
 */
using UnityEngine;

public class listnerItems : MonoBehaviour {
	
	public GameObject _unlockScene;
	public GameObject listner;
	public bool isBracelets;
	public bool isBag;
	public bool isGlasses;
	public bool isNeclace;
	public Vector2 BraceletsPosition;
	public GameObject parent;
	public int unlockNumber;
	public int number;
	public Sprite Image;
	unlockScene unLock;
	SpriteRenderer sprendrer;
	void Start () {
		sprendrer=listner.GetComponent<SpriteRenderer>();
		if(!CheckUnlockState()){
			gameObject.transform.GetChild(0).gameObject.SetActive(false);
		}
		unLock=_unlockScene.GetComponent<unlockScene>();
	}

	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(collider2D)){
			Utility.SoundPollInitCall();
			if(!AppController.showPurchaseDialogue){
				if(AppController.isPurchased==1){
					gameObject.transform.GetChild(0).gameObject.SetActive(false);
				}
				if(!CheckUnlockState())
				{
					soundHandLer.playClip(0,false);
					OnSelectionSucceed();
				}
				else if(AppController.isPurchased==1){
					soundHandLer.playClip(0,false);
					OnSelectionSucceed();
				}
				else{
					soundHandLer.playClip(1,false);
					OnSelectionFailed();
				}
			}
		}
	}

	/// <summary>
	/// Returns true while the item is still locked: unlockNumber 5 with gamePlayed 3 is locked, and
	/// gamePlayed 5 or more unlocks it.
	/// </summary>
	bool CheckUnlockState(){
		if(unlockNumber<=AppController.gamePlayed)
		{
			return false;
		}
		else{
			return true;
		}
	}
	
	void OnSelectionSucceed(){
		if(isBracelets){
			AppController.isBracelets=number;
			unLock.UpdateStatus(0);
			// Only bracelets move the listener, to BraceletsPosition shifted by a fixed offset;
			// other slots leave it where it is.
			listner.transform.position=new Vector3(BraceletsPosition.x-0.374772f,BraceletsPosition.y+3.119946f,0f);
		}
		else if(isBag)
		{
			AppController.isBag=number;
			unLock.UpdateStatus(1);
		}
		else if(isGlasses)
		{
			AppController.isGlasses=number;
			unLock.UpdateStatus(2);
		}
		else if(isNeclace)
		{
			AppController.isNeclace=number;
			unLock.UpdateStatus(3);
		}
		btnShowScroller.isclickAlow=true;
		sprendrer.sprite =Image;
		Debug.Log(number);
		parent.SetActive(false);
	}
	
	void OnSelectionFailed(){
		// Games still to play, e.g. unlockNumber 5 minus gamePlayed 3 gives 2.
		AppController.toPlay=unlockNumber-AppController.gamePlayed;
		AppController.showPurchaseDialogue=true;
	}
}
