// Stand-ins for the ad service (AdsManager) and the phone's share sheet (SocialNetworks): no ad is
// shown and nothing is shared; each records and logs what it was asked to do.
using System.Collections.Generic;
using UnityEngine;

public class AdsManager {
	public static readonly AdsManager Instance = new AdsManager ();
	internal readonly List<string> asked = new List<string> ();

	public void ShowAdwithSequence () => Ask ("interstitial ad");
	public void showBanner () => Ask ("show banner");
	public void hideBanner () => Ask ("hide banner");

	void Ask (string what) {
		asked.Add (what);
		Debug.Log ("[ads] " + what);
	}
}

public static class SocialNetworks {
	internal static readonly List<string> shared = new List<string> ();

	public static void ShareURL (string text, string url) {
		shared.Add (text + " " + url);
		Debug.Log ("[share] " + text + " " + url);
	}
}

// Only needs to exist: CoinCollector imports it and calls nothing in it.
namespace UnityStandardAssets.Cameras {
	public static class ImportedOnly { }
}
