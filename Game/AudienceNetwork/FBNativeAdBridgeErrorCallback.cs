/*
 * Pairs a public string-error callback with an internal variant keyed by a unique id.
 */
namespace AudienceNetwork
{
    public delegate void FBNativeAdBridgeErrorCallback(string error);

    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);
}
