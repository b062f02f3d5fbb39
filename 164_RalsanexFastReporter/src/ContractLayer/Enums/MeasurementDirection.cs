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
    }
}
