// Stand-in for the store plug-in's PELDERIXInAppPurchases (built with src, since it calls the
// project's IGSSInAppPurchases). A billing service is not rebuilt: every purchase answers unpaid.
using UnityEngine;

public static class PELDERIXInAppPurchases {
	// Set only by a test's own call (the tests see src's internals); the next purchase of it is paid.
	internal static string granted;

	public static void PurchaseItem (string sku, IGSSInAppPurchases listener) {
		Debug.Log ("PurchaseItem " + sku);
		if (sku == granted) {
			granted = null;
			listener.PurchaseSuccessful (sku);
		} else {
			listener.PurchaseCanceled (sku);
		}
	}
}
