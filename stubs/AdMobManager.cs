// Stand-in for the AdMob ad SDK's manager: no ads are served here; it records what was requested.
using System.Collections.Generic;

public class AdMobManager
{
    public static AdMobManager Instance = new AdMobManager();

    public List<string> requested = new List<string>();

    public void RequestBanner()
    {
        requested.Add("banner");
    }

    public void RequestInterStitial()
    {
        requested.Add("interstitial");
    }
}
