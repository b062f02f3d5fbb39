namespace Ralsanex.Fip.Models
{
    public enum AnalysisError
    {
        /// <summary>
        /// Only NoError lets a fiber's inspection result count toward pass/fail; any other value
        /// counts as missing data.
        /// </summary>
        NoError,
        BadImage,
        BadFocus,
        BadContrastOrBrightness,
        FiberMisaligned,
        LowResolution,
        UnknownError,
        // The FIP plug-in (158): an analysis without inspection areas, whose pass/fail it does not count.
        AreasNotDefined
    }

    public enum Continuity
    {
        /// <summary>
        /// Only NoContinuity fails a fiber; Unknown is not treated as a failure.
        /// </summary>
        Unknown,
        Confirmed,
        NoContinuity,
    }

    /// <summary>
    /// Method to use for the global pass fail of an Optical Data.
    /// </summary>
    public enum GlobalPassFailMethod
    {
        /// <summary>
        /// By default all results must pass in order for Global to pass.
        /// </summary>
        Default,

        /// <summary>
        /// To have a Global Pass all results must be Pass (i.e. no exeptions or incomplete data are accepted).
        /// </summary>
        /// <remarks>
        /// For example if an exception occurred on one fiber, then the global pass will be incomplete or null and not pass.
        /// </remarks>
        AllPassForGlobalPass
    }
}
