/*
 * Callback receiving the SKU when a purchase succeeds or is canceled.
 */
using UnityEngine;


public interface IGSSInAppPurchases
{
	
	void PurchaseSuccessful (string sku);
	
	void PurchaseCanceled (string sku);
	
}
