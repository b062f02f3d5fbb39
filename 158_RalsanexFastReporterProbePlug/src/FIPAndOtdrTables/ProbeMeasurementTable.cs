namespace Ralsanex.FastReporter.ProbePlug.FIPAndOtdrTables
{
    /// <summary>
    /// Columns of the probe report's measurement table, one row per measure (fibre image).
    /// </summary>
    public enum ProbeMeasurementTable
    {
        FileId,
        MatchId,
        MeasurementId,
        CustomIdentifier,
        CustomIdentifier1Caption,
        CustomIdentifier1Value,
        CustomIdentifier2Caption,
        CustomIdentifier2Value,
        CustomIdentifier3Caption,
        CustomIdentifier3Value,
        CustomIdentifier4Caption,
        CustomIdentifier4Value,
        TestTime,
        Image,
        Overlay,
        ShowImage,
        ShowZoneA,
        ShowZoneB,
        ShowZoneC,
        ShowZoneD,
        IsAnalyzed,
        FocusLevel,
        FocusLikeliness,
        MeasurePassFailStatus,
        PassFailStatusIcon,
    }
}
