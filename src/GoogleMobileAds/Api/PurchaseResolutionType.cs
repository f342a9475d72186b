/*
 * Outcomes passed to RecordResolution, from Failure (0) to InvalidProduct (3).
 */
namespace GoogleMobileAds.Api
{
	public enum PurchaseResolutionType
	{
		Failure,
		Success,
		Cancelled,
		InvalidProduct
	}
}
