// Stand-in for the ConsoliAds ad SDK: no ads here; it says which placement would show.
using System;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowInterstitial(int placement)
    {
        Console.WriteLine("interstitial ad would show: placement " + placement);
    }
}
