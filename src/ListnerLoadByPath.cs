/*
 * Receives item indices sent by the item scroller through SendMessage and loads the Resources
 * sprite named Path plus the index plus a closing parenthesis, so index 3 loads Path + "3)".
 */
using UnityEngine;

public class ListnerLoadByPath : MonoBehaviour {

	public string Path;
	public GameObject Scroller;
	private bool isDone;
	public GameObject btnNext;
	public static int count = 0;
	public int ItemNumber;
	
	// Use this for initialization
	void Start () {
		count = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Bumps the shared static count at most once per listener, then hides the scroller.
	/// </summary>
	public void IndexRecievedSuccess(int index)
	{
		if(!isDone)
		{
			isDone = true;
			count++;
		}			
		gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Path + index.ToString() + ")");
		Scroller.SetActive(false);
	}
	
	public void IndexRecieved(int index)
	{
		gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Path + index.ToString() + ")");
	}
}
