namespace Ralsanex.FastReporter.OtdrPlug.BL
{
    /// <summary>
    /// The OEM ids FeatureController.OemId takes: 0 the standard product, 1 the OEM edition that refuses
    /// unknown formats (the values the OTDR file services of 174 test).
    /// </summary>
    internal enum OemTypes
    {
        StandardOtdr = 0,
        NorrazoOtdr = 1
    }
}
