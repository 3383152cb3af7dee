// Stand-in for the AdColony rewarded-video SDK: only what src/ calls. A zone given to Configure
// has a video; offering it logs that one was shown and reports it as watched. No ad is played.
using System;
using UnityEngine;

public static class AdColony {
	public delegate void V4VCResultDelegate(bool success, string name, int amount);
	public static V4VCResultDelegate OnV4VCResult;
	static string[] zones = new string[0];

	public static void Configure(string appVersion, string appId, string[] zoneIds) {
		zones = zoneIds;
	}

	public static bool IsV4VCAvailable(string zoneId) {
		return Array.IndexOf(zones, zoneId) >= 0;
	}

	public static void OfferV4VC(bool showPopup, string zoneId) {
		Debug.Log("AdColony: video shown in zone " + zoneId);
		if (OnV4VCResult != null)
			OnV4VCResult(true, zoneId, 1);
	}
}
