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
        UserDefined
    }
}
