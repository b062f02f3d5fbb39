namespace Ralsanex.Opm.Cidm.OpmPower
{
    using System.Collections.ObjectModel;

    /// <summary>The CIDM file of an OPM power measurement.</summary>
    public class OpmPowerOpticalMeasurement : CidmOpticalMeasurement
    {
        public OpmPowerMeasurement Measurement { get; set; }
    }

    public class OpmPowerMeasurement
    {
        public string __type { get; set; }
        public string DetectorType { get; set; }
        public string SignalType { get; set; }
        public OpmPowerThresholds OpmThresholds { get; set; }
        public OpmPowerResults OpmResults { get; set; } = new OpmPowerResults();
    }

    public class OpmPowerResults
    {
        public Collection<OpmPowerResult> Results { get; set; } = new Collection<OpmPowerResult>();
    }

    public class OpmPowerResult
    {
        public string Wavelength { get; set; }
        public string Power { get; set; }
        public string PowerVerdict { get; set; }
    }

    public class OpmPowerThresholdsForWavelength : IWavelengthThresholds
    {
        public string Wavelength { get; set; }
        public Threshold MinimumPower { get; set; }
        public Threshold MaximumPower { get; set; }
    }

    public class OpmPowerThresholds
    {
        public ThresholdsPerWavelengthCollection<OpmPowerThresholdsForWavelength> ThresholdsPerWavelength { get; set; } = new ThresholdsPerWavelengthCollection<OpmPowerThresholdsForWavelength>();
    }
}
