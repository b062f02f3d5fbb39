namespace Ralsanex.FastReporter.PMDPlug
{
    /// <summary>
    /// The texts the PMD plug-in's Excel report keys on: the separator of a mapped field's group and name, the
    /// mapped keys with a meaning of their own, and the match columns of the report data set.
    /// </summary>
    internal static class AppConstants
    {
        internal const string Dot = ".";
        internal const string Semicolon = ";";
        internal const string Space = " ";
        internal const string MeasurementPassFailStatus = "MeasurementPassFailStatus";
        internal const string Indentifiers = "Indentifiers";
        internal const string MatchID = "MatchID";
        internal const string UniqueID = "UniqueID";
    }
}
