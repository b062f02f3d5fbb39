namespace Ralsanex.FastReporter.Contracts
{
    /// <summary>
    /// Display style of the progress bar.
    /// </summary>
    public enum BaseProgressBarStyle
    {
        Blocks,
        Continuous,
        Marquee,
        BlockProgressBar,
        // The PPM/OPM plug-in's (154) activity bar: a filled (continuous) bar.
        Area = Continuous
    }
}
