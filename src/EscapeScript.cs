using UnityEngine;

public class EscapeScript : MonoBehaviour {

	public static bool isRatus;
	public GameObject ratusDialogue;

	// Update is called once per frame
	void Update () {
		// The back key opens the rate-us dialogue; btnCancel closes it.
		if(Input.GetKeyUp(KeyCode.Escape) && !isRatus)
		{
			ratusDialogue.SetActive(true);
			isRatus = true;
		}
	}
}
