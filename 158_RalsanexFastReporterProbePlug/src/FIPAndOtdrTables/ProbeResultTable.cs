namespace Ralsanex.FastReporter.ProbePlug.FIPAndOtdrTables
{
    /// <summary>
    /// Columns of the probe report's result table, one row per zone of a measure.
    /// </summary>
    public enum ProbeResultTable
    {
        FileId,
        MatchId,
        MeasurementId,
        ZoneName,
        ZoneDiameter,
        ZoneStatus,
        DefectsCount,
        DefectsCriteria,
        DefectsStatus,
        DefectsThreshold,
        ScratchesCount,
        ScratchesCriteria,
        ScratchesStatus,
        ScratchesThreshold,
    }
}
