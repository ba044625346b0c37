// Stand-in for the Chartboost SDK: there is no ad network here, so no interstitial is cached until
// cacheInterstitial is called for a location.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {
	public enum CBLocation { GameLoopEnd }

	public static class Chartboost {
		static List<CBLocation> cached = new List<CBLocation>();

		public static void cacheInterstitial(CBLocation location) {
			cached.Add(location);
		}

		public static bool hasInterstitial(CBLocation location) {
			return cached.Contains(location);
		}

		public static void showInterstitial(CBLocation location) {
			cached.Remove(location);
			Debug.Log("Chartboost interstitial shown at " + location);
		}
	}
}
