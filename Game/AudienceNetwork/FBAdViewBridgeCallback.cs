/*
 * Declares the parameterless void callback type for ad view bridge events.
 */
namespace AudienceNetwork
{
    public delegate void FBAdViewBridgeCallback();
}
