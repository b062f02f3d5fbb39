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
        // Directions of the OLTS/OPM files (173): bidirectional and duplex measurements mixed, one-way measurements
        // beside bidirectional or duplex ones, duplex measurements, an OPM file measured from location A (its grid A).
        Mixed, Oneway, Duplex, TxAtIuA,
        // The backscatter results of a bidirectional iOLM or AXS measurement (the export to SOR).
        Backscatter = 100,
        // Files opened offline keep their direction (the PPM/OPM plug-in, 154), and files loaded as measured from the same end.
        OffLine = 201, SameEnd = 202
    }
}
