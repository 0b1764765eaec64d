// Stand-in for the ConsoliAds ad SDK: each call prints what it would show; no ad network is reached.
using System;

public class ConsoliAds
{
    public static ConsoliAds Instance = new ConsoliAds();

    public void ShowInterstitial(int sceneIndex)
    {
        Console.WriteLine("Ad: interstitial " + sceneIndex);
    }

    public void ShowBanner(int sceneIndex)
    {
        Console.WriteLine("Ad: banner " + sceneIndex);
    }

    public void HideBanner()
    {
        Console.WriteLine("Ad: banner hidden");
    }

    public void LogScreen(string screen)
    {
        Console.WriteLine("Ad: screen " + screen);
    }
}
