using UnityEngine;

public class deactivation : MonoBehaviour {
	public GameObject parent;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Utility.isClicked_2D(collider2D))
		{
			Utility.SoundPollInitCall();
			loadingHairColor.loadImage();
			// Re-enables clicks on the selection objects before the parent is destroyed.
			selection.isClickAllow=true;
			Destroy(parent);
		}
	}
}
