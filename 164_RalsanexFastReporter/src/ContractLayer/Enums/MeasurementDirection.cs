using System.ComponentModel;

namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Only the bidirectional members carry non-empty description text; None has no attribute.
    /// </summary>
    public enum MeasurementDirection
    {
        [Description("")]
        AB,
        [Description("")]
        BA,
        None,
        [Description("Bidir")]
        Bidir,
        [Description("")]
        AB_BA,
        [Description("Bidir")]
        AB_BA_Bidir,
        Unknown,
        // Directions of the single-ended CD/PMD files (160, 156): no A or B end to show.
        Inter,
        Undetermined,
        // A CD 5800 file (155): the delay measured over the loop to the far end and back.
        [Description("")]
        Round_Trip,
    }
}
