/*
 * Pairs a public string-error callback with an internal one that also takes an integer unique id.
 */
namespace AudienceNetwork
{
    public delegate void FBAdViewBridgeErrorCallback(string error);

    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
}
