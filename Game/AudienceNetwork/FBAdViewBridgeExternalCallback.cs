/*
 * Declares an internal ad view callback that receives only an integer unique id.
 */
namespace AudienceNetwork
{
    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
}
