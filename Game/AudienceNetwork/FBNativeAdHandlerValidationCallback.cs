/*
 * Declares a callback that reports a native ad handler validation result as a boolean.
 */
namespace AudienceNetwork
{
    public delegate void FBNativeAdHandlerValidationCallback(bool success);
}
