/*
 * Lists the two edges, top or bottom, where a banner view is placed.
 */
namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top,
		Bottom
	}
}
