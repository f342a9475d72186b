/*
 * Completed purchase result: product ID plus a call to finish it.
 */
namespace GoogleMobileAds.Api
{
	public interface IInAppPurchaseResult
	{
		string ProductId { get; }
		void FinishPurchase();
	}
}
