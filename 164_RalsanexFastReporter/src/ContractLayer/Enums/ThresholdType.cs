using System.ComponentModel;

namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Threshold sets; the last member's description text differs from its name.
    /// </summary>
    public enum ThresholdType
    {
        [Description("Basic")]
        Basic,
        [Description("Network")]
        Network,
        [Description("Cabling")]
        Cabling,
        [Description("CornigPlugnPlay")]
        NorrazoPlugnPlay,
        // A threshold the user sets on an OFM measurement (171).
        [Description("User Defined")]
        UserDefined,
        // The link loss, length and ORL thresholds of the OTDR/OLM model (175).
        [Description("Loss")]
        Loss,
        // The iOLM plug-in's (157) job validator thresholds: an interval, a splitter loss, and none.
        [Description("Interval")]
        Interval = 100,
        [Description("Splitter Loss")]
        SplitterLoss = 101,
        [Description("None")]
        None = 102
    }
}
