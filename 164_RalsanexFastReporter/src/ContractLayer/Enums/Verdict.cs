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
        [Description("Measured")]
        Measured = 100,
        [Description("None")]
        None = 200,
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
        [Description("Aborted")]
        Aborted = 207,
        // The iOLM plug-in's (157) report tables: a status whose threshold is off, and a warning that fails.
        [Description("Disabled")]
        Disabled = 208,
        [Description("Warning Fail")]
        WarningFail = 209
    }
}
