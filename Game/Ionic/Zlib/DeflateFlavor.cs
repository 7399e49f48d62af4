/*
 * Internal deflate modes, store, fast or slow, numbered from zero.
 */
namespace Ionic.Zlib
{
    internal enum DeflateFlavor
    {
        Store,
        Fast,
        Slow
    }
}
