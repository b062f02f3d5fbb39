namespace Ralsanex.Mxp.Module.Common
{
    /// <summary>
    /// Keys under which Metadata stores its settings; the member name is the stored key.
    /// </summary>
    enum EMetadataField
    {
        FileName,
        ReportType,
        Type,
        DistanceUnit,
        DateFormat,
        TimeFormat,
        TimeZoneTicks,
        GenerateImage,
        GenerateSplitMeasures,
        GenerateSecondImage,
        FiberSections,
        CumulativeLoss,
        PowerUnit
    }
}
