/*
 * How a shown ad ended: Failed, Skipped or Finished.
 */
namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished,
	}
}
