/*
 * Declares the parameterless void callback type for native ad bridge events.
 */
namespace AudienceNetwork {
    public delegate void FBNativeAdBridgeCallback();
}
