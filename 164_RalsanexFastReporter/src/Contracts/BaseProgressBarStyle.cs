/*
 * Drawing styles for a progress bar: blocks, continuous, marquee, or block progress bar.
 */
namespace Ralsanex.FastReporter.Contracts
{
    public enum BaseProgressBarStyle
    {
        Blocks,
        Continuous,
        Marquee,
        BlockProgressBar
    }
}
