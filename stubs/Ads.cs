// Stand-ins for the two ad services' scene components: they show no ad and say so.
using System;
using UnityEngine;

public class UnityAdsExample : MonoBehaviour
{
    public void ShowSkipAds()
    {
        Console.WriteLine("[ad] skippable ad requested (none is shown here)");
    }
}

public class chart_Ads : MonoBehaviour
{
    public static chart_Ads chart_AdsInstance;

    void Awake()
    {
        chart_AdsInstance = this;
    }

    public void ShowAds()
    {
        Console.WriteLine("[ad] interstitial ad requested (none is shown here)");
    }
}
