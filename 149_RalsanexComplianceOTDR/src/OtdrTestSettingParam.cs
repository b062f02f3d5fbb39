namespace Ralsanex.Compliance.OTDR
{
    /// <summary>
    /// The OTDR test settings a template checks and corrects (OtdrTestSettingValidator, OtdrTestSettingCorrector).
    /// </summary>
    internal enum OtdrTestSettingParam
    {
        Ior,
        Backscatter,
        HelixFactor,
        FiberCoreSize,
        SpliceLossDetectionThreshold,
        ReflectanceDetectionThreshold,
        EndOfFiberDetectionThreshold,
        SplitterDetectionThreshold
    }
}
