/*
 * Maps the BannerSize choice onto the Google AdSize constants. Any value not listed falls back to
 * the standard banner.
 */
using GoogleMobileAds.Api;

namespace xLib.Advert.Google
{
	public static class GoogleAdsHelper
	{
		public static AdSize GetSize(BannerSize size)
		{
			switch (size)
			{
				case BannerSize.Banner: return AdSize.Banner;
				case BannerSize.MediumRectangle: return AdSize.MediumRectangle;
				case BannerSize.IABBanne: return AdSize.IABBanner;
				case BannerSize.Leaderboard: return AdSize.Leaderboard;
				case BannerSize.SmartBanner: return AdSize.SmartBanner;
			}
			
			return AdSize.Banner;
		}
	}
}
