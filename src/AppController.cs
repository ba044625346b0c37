/*
 * Keeps app-wide state in static fields and scales GUI layout from a 720x1280 reference to the
 * real screen. The static constructor sets the defaults, Start replaces the play count with any
 * saved value, and OnGUI shows a modal unlock window while showPurchaseDialogue is set. It also
 * raises isDialogue until OK clears both flags.
 */
using UnityEngine;

public class AppController : MonoBehaviour {
	public static int modelNumber, hairColor, gamePlayed, toPlay;
	public static int hairNumber;
	public static int belt, penth, shoe, shirt;
	public static int isBracelets, isBag, isGlasses, isNeclace;
	public static int isPurchased;
	public static bool isSound;
	public static bool isDialogue, showPurchaseDialogue;
	public static bool chartBoost, chartBoostMainMenu;

	/// <summary>
	/// Turns a reference width into pixels: 360 on a 1080-wide screen is 360*100/720 = 50 percent,
	/// so 540.
	/// </summary>
	public static float getMWidth(float pWidth) {
		float val = (pWidth * 100) / 720;
		return (val / 100) * Screen.width;
	}
	
	/// <summary>
	/// Same scaling on the 1280 height: 440 on a 1920-high screen gives 660.
	/// </summary>
	public static float getMHeight(float pHeight) {
		float val = (pHeight * 100) / 1280;
		return (val / 100) * Screen.height;
	}
	
	/// <summary>
	/// Reverses getMWidth, mapping screen pixels back to the 720-wide reference.
	/// </summary>
	public static float getRWidth(float pWidth) {
		float val = (pWidth * 100) / Screen.width;
		return (val / 100) * 720;
	}
	
	public static float getRHeight(float pHeight) {
		float val = (pHeight * 100) / Screen.height;
		return (val / 100) * 1280;
	}
	
	static AppController() {
		AppController.modelNumber = 3;
		AppController.hairColor = -1;
		AppController.isSound = true;
		AppController.gamePlayed = 1;
		AppController.toPlay = 1;
	}

	// Use this for initialization
	void Start () {
		// The count saved by gamePlayCount; the static default stays without one.
		AppController.gamePlayed = PlayerPrefs.GetInt("GamePlayed", AppController.gamePlayed);
	}

	void OnGUI () {
		if(AppController.showPurchaseDialogue)
		{
			AppController.isDialogue = true;
			// The window is drawn on every OnGUI pass in which the flag is set.
			GUI.Window (100, new Rect(getMWidth(110), getMHeight(440), getMWidth(500), getMHeight(400)), DoPurchaseDialogue, string.Empty);
		}
	}

	// Says how many more games unlock the item; its button closes the dialogue.
	void DoPurchaseDialogue (int windowID) {
		GUI.Label (new Rect(getMWidth(20), getMHeight(40), getMWidth(460), getMHeight(200)), "Play " + AppController.toPlay + " more games to unlock this item");
		if(GUI.Button (new Rect(getMWidth(150), getMHeight(280), getMWidth(200), getMHeight(80)), "OK"))
		{
			AppController.showPurchaseDialogue = false;
			AppController.isDialogue = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
