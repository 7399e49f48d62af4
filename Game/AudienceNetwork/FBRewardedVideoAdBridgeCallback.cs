/*
 * Declares the parameterless void callback type for rewarded video ad bridge events.
 */
namespace AudienceNetwork
{
    public delegate void FBRewardedVideoAdBridgeCallback();
}
