/*
 * Pairs a public string-error callback with an internal variant that adds a unique id.
 */
namespace AudienceNetwork
{
    public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);

    internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);
}
