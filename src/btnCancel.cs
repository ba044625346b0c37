using UnityEngine;

public class btnCancel : MonoBehaviour {

	public GameObject parent;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// A click on this button quits the application.
		if (Utility.isClicked_2D(collider2D)) {
			Utility.SoundPollInitCall();
			Application.Quit();
		}
		// Escape closes the dialog only while isRatus is set.
		if(Input.GetKeyUp(KeyCode.Escape) && EscapeScript.isRatus)
		{
			EscapeScript.isRatus = false;
			parent.SetActive(false);
		}
	}

	/// <summary>
	/// Cleared however the dialog gets closed.
	/// </summary>
	void OnDisable()
	{
		EscapeScript.isRatus = false;
	}
}
