/// <summary>
/// Shows the game's ads through the ad service.
/// </summary>
public class AdsManager
{
    public enum AdZone
    {
        Default,
    }

    public void ShowAdIfRequired(AdZone zone)
    {
        ZalnoviaAds.ShowAd(zone.ToString());
    }
}
