// Stand-in for the Heyzap and Chartboost ad services (namespaces Heyzap and ChartboostSDK): no ad
// is ever available, and each call only writes a line to the log.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void Start(string publisherId, int options) => Debug.Log("Heyzap: started");
    }

    public class HZBannerShowOptions
    {
        public const string POSITION_TOP = "top";
        public string Position;
    }

    public static class HZBannerAd
    {
        public static void ShowWithOptions(HZBannerShowOptions options) => Debug.Log("Heyzap: banner at the " + options.Position);
        public static void Hide() => Debug.Log("Heyzap: banner hidden");
    }

    public static class HZInterstitialAd
    {
        public static void Show() => Debug.Log("Heyzap: no interstitial ad to show");
    }

    public static class HZIncentivizedAd
    {
        public static bool IsAvailable() => false;
        public static void Show() => Debug.Log("Heyzap: no incentivized ad to show");
        public static void Fetch() => Debug.Log("Heyzap: fetching an incentivized ad");
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class CBExternal
    {
        public static void cacheInterstitial(CBLocation location) => Debug.Log("Chartboost: interstitial cached");
    }
}
