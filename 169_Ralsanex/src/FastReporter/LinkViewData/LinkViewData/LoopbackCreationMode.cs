/*
 * Tells whether a loopback is created automatically or by hand.
 */
namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public enum LoopbackCreationMode
    {
        Automatic,
        Manual
    }
}
