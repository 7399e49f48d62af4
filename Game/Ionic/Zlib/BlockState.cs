/*
 * Internal deflate block status, with NeedMore explicitly zero and the block and finish states
 * after it.
 */
namespace Ionic.Zlib
{
    internal enum BlockState
    {
        NeedMore = 0,
        BlockDone,
        FinishStarted,
        FinishDone
    }
}
