// Stand-in for the Google Mobile Ads plugin: there is no ad network here.
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdSize {
	}

	public class AdRequest {
	}
}

// The plugin's script on the scene object "AdMob".
public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public void ShowInterstitial() {
		Debug.Log("AdMob interstitial shown");
	}
}
