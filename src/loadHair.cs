using UnityEngine;

public class loadHair : MonoBehaviour {

	// Use this for initialization
	public Sprite[] hairs;
	public bool _loadHair;
	void Start () {
		// hairNumber must be a valid index into hairs.
		if(_loadHair)
		GetComponent<SpriteRenderer>().sprite = hairs[AppController.hairNumber];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
