namespace Ralsanex.Opm.Cidm.OpmLoss
{
    using System.Collections.ObjectModel;

    /// <summary>The CIDM file of an OPM loss measurement.</summary>
    public class OpmLossOpticalMeasurement : CidmOpticalMeasurement
    {
        public LinkResults LinkResults { get; set; }
        public LinkThresholds LinkThresholds { get; set; }
        public OpmLossMeasurement Measurement { get; set; }
    }

    public class OpmLossMeasurement
    {
        public string __type { get; set; }
        public string DetectorType { get; set; }
        public string SignalType { get; set; }
        public OpmLossResults OpmResults { get; set; } = new OpmLossResults();
    }

    public class OpmLossResults
    {
        public Collection<OpmLossResult> Results { get; set; } = new Collection<OpmLossResult>();
    }

    public class OpmLossResult
    {
        public string Wavelength { get; set; }
        public string Reference { get; set; }
    }
}
