/*
 * Declares an internal native ad callback that receives only an integer unique id.
 */
namespace AudienceNetwork
{
    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
}
