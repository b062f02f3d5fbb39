namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    /// <summary>
    /// The names of OTDR threshold rows, as the threshold grid's Name column and the OTDR properties (174)
    /// name them.
    /// </summary>
    internal static class OTDRPropertyItem
    {
        internal const string MaximumSpanLoss = "MaximumSpanLoss";
        internal const string MinimumFiberSectionLength = "MinimumFiberSectionLength";
        internal const string LinkSpanReflectance = "LinkSpanReflectance";
        internal const string LinkAverageReflectance = "LinkAverageReflectance";
    }
}
