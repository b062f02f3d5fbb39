/*
 * Holds one PMD result as a serializable data contract. It carries a verdict and fiber type, the
 * PMD values and coefficients, start and stop wavelengths both as measured and as set, timing,
 * gain and temperature readings, and the thresholds used. Every value apart from the verdict,
 * fiber type and thresholds is a Reference, the same wrapper the CD result uses.
 */
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.SedaX.Measurement.Shared;
using System;
using System.Runtime.Serialization;
namespace Com.Dorlerex.Models.SedaX.Measurement.PMD
{
    [Serializable]
    [DataContract(Name = "PMD")]
    public class PMD
    {
        public Verdict Verdict { get; set; }
        public string FiberType { get; set; }
        public Reference Pmd { get; set; }
        public Reference PmdSecondOrder { get; set; }
        public Reference Coefficient { get; set; }
        public Reference SecondOrderCoefficient { get; set; }
        public Reference RangeStart { get; set; }
        public Reference RangeEnd { get; set; }
        public Reference StartWavelength { get; set; }
        public Reference StopWavelength { get; set; }
        /// <summary>
        /// This Setting pair sits beside the measured StartWavelength and StopWavelength, like the
        /// acquisition range and setting pairs in the CD result.
        /// </summary>
        public Reference SettingStartWavelength { get; set; }
        public Reference SettingStopWavelength { get; set; }
        public Reference PbsRelativeGain { get; set; }
        public Reference StokesWeightFactor { get; set; }
        public Reference Bandwidth { get; set; }
        public Reference Pulse { get; set; }
        public Reference DeltaT { get; set; }
        public Reference GainMode { get; set; }
        public Reference NumberOfPhases { get; set; }
        public Reference PulseSamplingDelay { get; set; }
        public Reference RepetitionPeriod { get; set; }
        public Reference BaseClockPeriod { get; set; }
        public Reference TimeToOutputConnectorPy { get; set; }
        public Reference TimeFromLaserToOutputConnector { get; set; }
        public Reference TimeToOutputConnector { get; set; }
        public Reference InternalModuleReflection { get; set; }
        public Reference NormalizationExponent { get; set; }
        public Reference TypicalApdGain { get; set; }
        public Reference TypicalAnalogGain { get; set; }
        public Reference PeakToAsePowerRatio { get; set; }
        public Reference ApdTemperature { get; set; }
        public Reference TbfTemperature { get; set; }
        public Reference ModuleTemperature { get; set; }
        public Reference WattPerLsb { get; set; }
        /// <summary>
        /// Links the result to its PmdThreshold limits, as Thresholds links the CD result to
        /// CdThreshold.
        /// </summary>
        public PmdThreshold Thresholds { get; set; }
    }
}
