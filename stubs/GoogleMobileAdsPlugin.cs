// Stand-in for the ad service's plugin: no ad is fetched or drawn; it only keeps whether the
// banner is shown.
public static class GoogleMobileAdsPlugin
{
    public static bool bannerShown;

    public static void ShowBannerView()
    {
        bannerShown = true;
    }

    public static void HideBannerView()
    {
        bannerShown = false;
    }
}
