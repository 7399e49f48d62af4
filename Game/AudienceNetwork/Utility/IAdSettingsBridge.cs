/*
 * Internal contract for ad settings that registers a test device ID and sets a URL prefix.
 */
namespace AudienceNetwork.Utility
{
    internal interface IAdSettingsBridge
    {
        void addTestDevice(string deviceID);
        void setUrlPrefix(string urlPrefix);
    }
}
