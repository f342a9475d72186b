/*
 * Callback contract for handing a custom in-app purchase to app code.
 */
namespace GoogleMobileAds.Api
{
	public interface ICustomInAppPurchaseProcessor
	{
		void ProcessInAppPurchase (ICustomInAppPurchase purchase);
	}

	
}
