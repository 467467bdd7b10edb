// Stand-in for the AdMob ad plugin (class AdmobAd): an ad service, not rebuilt and with no network.
// It only keeps the banner's and the interstitial's state as the calls set it.
public class AdmobAd
{
    public enum BannerAdType { Universal_SmartBanner }
    public enum AdLayout { Bottom_Centered }

    static AdmobAd instance;
    public bool bannerLoaded, bannerShown, interstitialLoaded, interstitialShown;
    public BannerAdType bannerType;
    public AdLayout bannerLayout;

    public static AdmobAd Instance() { return instance ?? (instance = new AdmobAd()); }

    // As with the interstitial, hide loads the banner without showing it.
    public void LoadBannerAd(BannerAdType type, AdLayout layout, int x, int y, bool hide)
    {
        bannerType = type;
        bannerLayout = layout;
        bannerLoaded = true;
        bannerShown = !hide;
    }

    public void ShowBannerAd() { bannerShown = bannerLoaded; }
    public void HideBannerAd() { bannerShown = false; }
    public void DestroyBannerAd() { bannerLoaded = bannerShown = false; }

    public void LoadInterstitialAd(bool hide)
    {
        interstitialLoaded = true;
        interstitialShown = !hide;
    }

    public void ShowInterstitialAd() { interstitialShown = interstitialLoaded; }
}
