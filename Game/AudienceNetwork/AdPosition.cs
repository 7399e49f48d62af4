/*
 * Enumerates ad placement options, custom, top or bottom, numbered from zero.
 */
namespace AudienceNetwork
{
    public enum AdPosition
    {
        CUSTOM,
        TOP,
        BOTTOM
    }
}
