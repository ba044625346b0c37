/*
 * Sets this renderer's sprite to the accessory index stored in AppController for the set flag,
 * checked in the order glasses, bag, band, necklace; the first true flag wins, and with none set
 * the sprite stays unchanged.
 */
using UnityEngine;

public class loadingJuliry : MonoBehaviour {

	// Use this for initialization
	public Sprite[] juilryItems;
	public bool isGlasses;
	public bool isBag;
	public bool isNeckles;
	public bool isBand;
	private SpriteRenderer sprendrer;
	
	void Start () {
		
		sprendrer = GetComponent<SpriteRenderer>();
		if(isGlasses)
		{
			sprendrer.sprite = juilryItems[AppController.isGlasses];
		}
		else if(isBag)
		{
			sprendrer.sprite = juilryItems[AppController.isBag];
		}
		else if(isBand)
		{
			sprendrer.sprite = juilryItems[AppController.isBracelets];
		}
		else if(isNeckles)
		{
			sprendrer.sprite = juilryItems[AppController.isNeclace];
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
