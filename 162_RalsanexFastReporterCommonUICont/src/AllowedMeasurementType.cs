namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// How many measurements a grid lets the user edit together (BaseGrid.AllowedMeasurementEdit, an int), under the
    /// name of the measurement kind that sets it: an OTDR-like grid, such as the OFM plug-in's (172) element grid,
    /// edits one measurement at a time.
    /// </summary>
    public static class AllowedMeasurementType
    {
        public const int Otdr = 1;

        /// <summary>The restricted (lite) product, as the iOLM plug-in (157) sets it: no measurement is edited.</summary>
        public const int LiteReporter = 0;
    }
}
