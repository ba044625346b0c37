/*
 * Hides every scroller at start and on click shows only scroller[number]; the static isclickAlow
 * then stays false until a close button resets it, blocking every such button.
 */
using UnityEngine;

public class btnShowScroller : MonoBehaviour {
	
	public static bool isclickAlow  = true;

	// Use this for initialization
	void Start () {
		
		foreach(GameObject go in scroller)
		{
			go.SetActive(false);
		}
		isclickAlow = true;
	}
	
	public GameObject[] scroller;
	public int number;
	void Update () {			
	
		if (Utility.isClicked_2D(collider2D) && isclickAlow) {
			foreach(GameObject go in scroller)
			{
				go.SetActive(false);
			}				
			Utility.SoundPollInitCall();
			scroller[number].SetActive(true);
			isclickAlow = false;
		}
	}
}
