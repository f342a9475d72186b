/*
 * Validates SKUs, supplies an Android public key, and handles completed purchases.
 */
namespace GoogleMobileAds.Api
{
	public interface IDefaultInAppPurchaseProcessor
	{
		void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
		bool IsValidPurchase (string sku);
		string AndroidPublicKey { get;  }
		
	}
	
}
