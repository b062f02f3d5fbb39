namespace Ralsanex.Opm.Cidm
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>What every CIDM optical measurement file holds besides its measurement.</summary>
    public abstract class CidmOpticalMeasurement
    {
        public string JsonVersion { get; set; }
        public DateTime TestDateTime { get; set; }
        public string MeasurementId { get; set; }
        public string TestConfigName { get; set; }
        public DateTime LastChangeDate { get; set; }
        public string GlobalVerdict { get; set; }
        public OpmPower.Identification Identification { get; set; }
        public IdentifierCollection Identifiers { get; set; }
        public HardwareInformation Hardware { get; set; }
        public FiberInformation FiberInformation { get; set; }
    }

    public class Identifier
    {
        public int Level { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class IdentifierCollection : Collection<Identifier>
    {
    }

    public class UnitInformation
    {
        public string ModelName { get; set; }
        public string SerialNumber { get; set; }
    }

    public class HardwareInformation
    {
        public UnitInformation UnitA { get; set; }
    }

    public class FiberInformation
    {
        public string FiberType { get; set; }
        public string LocationDirection { get; set; }
    }

    /// <summary>A limit; Fail holds the formatted limit value.</summary>
    public class Threshold
    {
        public bool Applicable { get; set; }
        public string Fail { get; set; }
    }

    /// <summary>Per-wavelength entries, one per wavelength, created on demand.</summary>
    public class ThresholdsPerWavelengthCollection<T> : Collection<T> where T : IWavelengthThresholds, new()
    {
        public T CreateWavelength(string wavelength)
        {
            var thresholds = new T { Wavelength = wavelength };
            Add(thresholds);
            return thresholds;
        }
    }

    public interface IWavelengthThresholds
    {
        string Wavelength { get; set; }
    }

    public class LinkResult : ICloneable
    {
        public string Wavelength { get; set; }
        public string Loss { get; set; }
        public string LossVerdict { get; set; }

        public object Clone() => MemberwiseClone();
    }

    /// <summary>The OLTS results of a loss measurement.</summary>
    public class LinkResults : Olts.OltsResults
    {
    }

    public class LinkThresholdsForWavelength : IWavelengthThresholds
    {
        public string Wavelength { get; set; }
        public Threshold MinimumLinkLoss { get; set; }
        public Threshold MaximumLinkLoss { get; set; }
    }

    public class LinkThresholds
    {
        public ThresholdsPerWavelengthCollection<LinkThresholdsForWavelength> ThresholdsPerWavelength { get; set; } = new ThresholdsPerWavelengthCollection<LinkThresholdsForWavelength>();
    }
}

namespace Ralsanex.Opm.Cidm.OpmPower
{
    /// <summary>The identification of a power or loss measurement file.</summary>
    public class Identification
    {
        public string JobId { get; set; }
        public string CompanyName { get; set; }
        public string CustomerName { get; set; }
        public string OperatorA { get; set; }
        public string Comment { get; set; }
        public string Geolocation { get; set; }
    }
}
