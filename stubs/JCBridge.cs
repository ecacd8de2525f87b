// Stand-in for JCBridge, the bridge to the ad and billing services. Ads are only logged. Billing answers
// every purchase unpaid; only a test's own call to PayNextPurchase makes the next answer paid. Restore
// finds nothing to restore.
using System;
using UnityEngine;

public static class JCBridge {
	public static event Action OnRemoveAds;
	public static event Action<bool, int> OnInAppPurchased;
	public static int inAppResponse;
	static bool payNext;

	public static int isAdsRemovedVal {
		get { return PlayerPrefs.GetInt ("isAdsRemoved", 0); }
	}

	public static void PayNextPurchase () {
		payNext = true;
	}

	public static void LaunchAdInterstitial () {
		if (isAdsRemovedVal == 0) Host.Log ("ads: interstitial shown");
	}

	public static void RemoveAds () {
		PlayerPrefs.SetInt ("isAdsRemoved", 1);
		if (OnRemoveAds != null) OnRemoveAds ();
	}

	public static void InAppPurchase (int num) {
		bool paid = payNext;
		payNext = false;
		inAppResponse = num;
		Host.Log ("billing: item " + num + (paid ? " paid" : " unpaid"));
		if (OnInAppPurchased != null) OnInAppPurchased (paid, num);
	}

	public static void RestorePurchases () {
		Host.Log ("billing: restore, nothing to restore");
	}
}
