namespace Ralsanex.FastReporter.ProbePlug.FIPAndOtdrTables
{
    /// <summary>
    /// Columns of the probe report's general-information table, one row per file.
    /// </summary>
    public enum ProbeGeneralInformationTable
    {
        FileId,
        MatchId,
        FileName,
        JobId,
        Company,
        Customer,
        Operator,
        Comments,
        TestDate,
        TestTime,
        UnitModel,
        UnitSerialNo,
        Configuration,
        ConnectorType,
        FiberType,
        PolishingType,
        AnalysisMode,
        AnalysisVersion,
        FocusLevel,
        FocusLikeliness,
        NumberOfFibers,
        SucessCount,
        PassFailStatus,
        PassFailStatusFlag,
    }
}
