using System.ComponentModel;

namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Descriptions give display text; Unknown shows "Not Available" and Undetermined "Not
    /// Applicable".
    /// </summary>
    public enum Verdict
    {
        [Description("Failed")]
        Fail,

        [Description("Passed")]
        Pass,

        [Description("Within Warning")]
        Warning,

        [Description("Not Available")]
        Unknown,

        [Description("Not Applicable")]
        Undetermined,

        [Description("Advisory")]
        Advisor,

        [Description("Advisory- Mixed")]
        AdvisorMixed,

        // File statuses of the OFM model (171): a file whose measurements are not checked yet (its starting
        // status), one not tested.
        [Description("Not Checked")]
        NotChecked,

        [Description("Not Tested")]
        NotTested,

        // Verdicts of the OTDR/OLM model (175): a measurement not monitored, one set to pass by hand.
        [Description("Not Monitored")]
        NotMonitored,

        [Description("Manual")]
        Manual,
        // An OPM file (173) with no measurement tested yet.
        [Description("Not Performed")]
        NotPerformed,
        // The names the OLTS/OPM file model (173) gives the PX and PPM1 statuses.
        Passed = Pass, Failed = Fail, NotDefined = Undetermined,
        // The verdicts of the OTDR/OLM result table (176): a value without threshold is not applicable, one only measured.
        NotApplicable = Undetermined,
        [Description("Measured")]
        Measured = 100,
        // The names the PPM/OPM plug-in (154) gives the verdicts: capitalised forms, a measurement with no verdict yet
        // (None/NotSet), not tested, without thresholds, not needing or allowing validation, not evaluated, a job not
        // finished or being checked, an error while judging.
        PASS = Pass, PASSED = Pass, FAIL = Fail, FAILED = Fail, WARNING = Warning, Warn = Warning, UNKNOWN = Unknown,
        NA = Undetermined, UNTESTED = NotTested, Untested = NotTested,
        [Description("None")]
        None = 200,
        NONE = None, NotSet = None,
        [Description("No Thresholds")]
        NoThresholds = 201,
        [Description("Not Applicable")]
        ValidationNotNeededOrPossible = 202,
        [Description("Not Evaluated")]
        NotEvaluated = 203,
        [Description("Not Finished")]
        NotFinished = 204,
        [Description("Checking")]
        Checking = 205,
        [Description("Error")]
        Error = 206,
        // The FIP plug-in (158): verdicts of its files and measurements (a marginal one is within warning, a missing one not
        // available), and the verdict of an inspection that was aborted.
        Undefined = Undetermined, Marginal = Warning, VerdictPass = Pass, VerdictFail = Fail, VerdictMissing = Unknown,
        [Description("Aborted")]
        Aborted = 207
    }
}
