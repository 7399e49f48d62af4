/*
 * Declares the parameterless void callback type for interstitial ad bridge events.
 */
namespace AudienceNetwork
{
    public delegate void FBInterstitialAdBridgeCallback();
}
