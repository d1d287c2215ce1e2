// Stand-in for the ConsoliAds ad service, which is not to be had here: it shows no ad and logs
// what it was asked to show.
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowBanner() => Debug.Log("ad: banner");

    public void ShowInterstitial(int placement) => Debug.Log("ad: interstitial at placement " + placement);
}

namespace ConsoliSDK
{
    public static class BASE_ADS
    {
        /// <summary>Interstitial placement numbers.</summary>
        public static class INTERSTITIAL
        {
            public const int MAINMENU = 0, CARSELECTION = 2;
        }
    }
}
