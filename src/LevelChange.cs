/*
 * Loads scene LevelNumber when this object's 2D collider is clicked while no dialogue, escape
 * popup, animation or scroller lock blocks input; changeLevel loads it directly with no checks.
 */
using UnityEngine;
using ChartboostSDK;
public class LevelChange : MonoBehaviour {

	public int LevelNumber = 1;
	public bool onAnimationChange;
	public bool isLastScene;
	// Use this for initialization
	void Start () {
		EscapeScript.isRatus = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!AppController.isDialogue && !EscapeScript.isRatus && !onAnimationChange && btnShowScroller.isclickAlow && selection.isClickAllow)
		{            
				if(Utility.isClicked_2D (GetComponent<Collider2D>()))
				{
					if(isLastScene)
					{
						// On the last scene a cached Chartboost interstitial is preferred, and
						// only when none is ready is the AdMob object's interstitial shown.
						if(Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
						{
							Chartboost.showInterstitial(CBLocation.GameLoopEnd);
							AppController.chartBoost = true;
						}
						else
							GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
					}
					
					AppController.chartBoostMainMenu = true;
					Application.LoadLevel(LevelNumber);
					Utility.SoundPollInitCall();
				}		
		}
	}
	
	public void changeLevel()
	{
		Application.LoadLevel(LevelNumber);
	}

	void soundPlay()
	{
		soundHandLer.playClip(0,false);
	}
}
