/*
 * Declares an internal interstitial callback that receives only an integer unique id.
 */
namespace AudienceNetwork
{
    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
}
