/*
 * Pairs a public string-error callback with an internal variant that adds a unique id.
 */
namespace AudienceNetwork
{
    public delegate void FBInterstitialAdBridgeErrorCallback(string error);

    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);
}
