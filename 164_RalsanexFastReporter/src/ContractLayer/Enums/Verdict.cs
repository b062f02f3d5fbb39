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
        Passed = Pass, Failed = Fail, NotDefined = Undetermined
    }
}
