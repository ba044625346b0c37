using UnityEngine;

public class closebtnScroller : MonoBehaviour {

	public GameObject parent;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!AppController.isDialogue){
			if (Utility.isClicked_2D(collider2D)) {
				// Show buttons are re-enabled as the panel is hidden.
				btnShowScroller.isclickAlow = true;
				parent.SetActive(false);
			}
		}
	}
}
