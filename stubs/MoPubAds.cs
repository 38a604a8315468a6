// Stand-in for the MoPub ads plug-in: no network and no ads. It keeps whether the banner is hidden
// and a record of each interstitial asked for, so a run can tell one ad from two.
using System.Collections.Generic;

public static class MoPubAds {

	public const string _interstitialOnGpEndId = "interstitial-on-gameplay-end";
	public const string _interstitialOnPause = "interstitial-on-pause";
	public const string _locGameOver = "GameOver";
	public const string _locGamePause = "GamePause";

	public static bool bannerHidden;
	public static readonly List<string> interstitials = new List<string>();

	public static void hideBanner(bool hide)
	{
		bannerHidden = hide;
	}

	public static void showAd(string adUnit, string location)
	{
		interstitials.Add(adUnit + " at " + location);
	}
}
