namespace xLib.Advert.Google
{
	/// <summary>
	/// Banner sizes offered in the inspector; GoogleAdsHelper maps each to the SDK's AdSize.
	/// </summary>
	public enum BannerSize
	{
		Banner,
		MediumRectangle,
		IABBanne,
		Leaderboard,
		SmartBanner
	}
}
