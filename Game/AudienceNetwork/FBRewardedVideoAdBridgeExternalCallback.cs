/*
 * Declares an internal rewarded video callback that receives only an integer unique id.
 */
namespace AudienceNetwork
{
    internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);
}
