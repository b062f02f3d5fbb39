namespace Ralsanex.FastReporter.HostApplication.Tools.DuplicatedMeasurementsTool
{
    /// <summary>
    /// Names of the identifier fields of a measurement in the measurements window.
    /// </summary>
    internal static class MeasurementField
    {
        internal const string Identifiers = "Identifiers";
    }
}
