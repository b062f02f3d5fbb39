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
        Bidirectional = Bidir, Undefined = Unknown,
        // Names the OTDR/OLM UI (176) reads: the two directions of a unidirectional iOLM or AXS measurement, and the
        // backscatter results of a bidirectional one (the export to SOR).
        Incoming = AB, Outgoing = BA, Backscatter = 100,
        // Names the PPM/OPM plug-in (154) uses: A to B (an iOLM file measured from its A end, "uniform"), B to A
        // ("reverse"), both ways, no direction (general), not defined; files opened offline keep their direction, and
        // files loaded as measured from the same end.
        AToB = AB, AtoB = AB, Uniform = AB, BtoA = BA, Reverse = BA, BiDirectional = Bidir, TwoWays = AB_BA,
        General = None, NotDefined = Unknown,
        OffLine = 201, SameEnd = 202,
        // The FIP plug-in (158): an inspection has one direction, or none known.
        Single = Oneway, UnKnown = Unknown, BToA = BA
    }
}
