using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.SedaX.Converters;
using Com.Dorlerex.Models.SedaX.Measurement.Shared;
using Ralsanex.Kernos;
using System;
using System.Runtime.Serialization;
namespace Com.Dorlerex.Models.SedaX.Measurement.CD
{
    /// <summary>
    /// Holds one single-ended chromatic dispersion result. It has the fitted results and the fit
    /// coefficients, the acquisition and module conditions, the thresholds used and the chart built
    /// from the fit. Graph reads the fit and the analysis range from the measurement data, not from
    /// this object's FitCoefficient or AnalysisRange properties.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CD")]
    public class CD
    {
        /// <summary>
        /// Gets or sets Global Single Ended CD Verdict
        /// </summary>
        [DataMember]
        public Verdict Verdict { get; set; }

        /// <summary>
        /// Gets or sets CD Single Ended Fiber Type
        /// </summary>
        [DataMember]
        public string FiberType { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Dispersion
        /// </summary>
        [DataMember]
        public Reference Dispersion { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - DispersionSlope
        /// </summary>
        [DataMember]
        public Reference DispersionSlope { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - DispersionSlopeCoefficient
        /// </summary>
        [DataMember]
        public Reference DispersionSlopeCoefficient { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - DispersionCoefficient
        /// </summary>
        [DataMember]
        public Reference DispersionCoefficient { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - LambdaZero
        /// </summary>
        [DataMember]
        public Reference LambdaZero { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - SlopeCoefficientAtLambdaZero
        /// </summary>
        [DataMember]
        public Reference SlopeCoefficientAtLambdaZero { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - DispersionSlopeAtLambdaZero
        /// </summary>
        [DataMember]
        public Reference DispersionSlopeAtLambdaZero { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - DispersionSlopeCoefficientAtLambdaZero
        /// </summary>
        [DataMember]
        public Reference DispersionSlopeCoefficientAtLambdaZero { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - MaximumDispersion
        /// </summary>
        [DataMember]
        public Reference MaximumDispersion { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - MinimumDispersionValue
        /// </summary>
        [DataMember]
        public Reference MinimumDispersionValue { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - MaximumDispersionValue
        /// </summary>
        [DataMember]
        public Reference MaximumDispersionValue { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - SecondaryWavelength
        /// </summary>
        [DataMember]
        public Reference SecondaryWavelength { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - DispersionAtSecondaryWavelength
        /// </summary>
        [DataMember]
        public Reference DispersionAtSecondaryWavelength { get; set; }

        /// <summary>
        /// Gets or sets DispersionCoefficientAtSecondaryWavelength
        /// </summary>
        [DataMember]
        public Reference DispersionCoefficientAtSecondaryWavelength { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - DispersionSlopeAtSecondaryWavelength
        /// </summary>
        [DataMember]
        public Reference DispersionSlopeAtSecondaryWavelength { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - DispersionSlopeCoefficientAtSecondaryWavelength
        /// </summary>
        [DataMember]
        public Reference DispersionSlopeCoefficientAtSecondaryWavelength { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Fit
        /// </summary>
        [DataMember]
        public string Fit { get; set; }

        /// <summary>
        /// Gets or sets FitCoefficient
        /// </summary>
        [DataMember]
        public double[] FitCoefficient { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Fitted RGD Table
        /// </summary>
        [DataMember]
        public RgdDataTable RgdDataTable { get; set; }

        #region Physical characteristics

        /// <summary>
        /// analysis range first wavelength
        /// </summary>
        [DataMember]
        public Reference AnalysisRangeFirstWavelength { get; set; }

        /// <summary>
        /// analysis range last wavelength
        /// </summary>
        [DataMember]
        public Reference AnalysisRangeLastWavelength { get; set; }

        /// <summary>
        /// acquisition range first wavelength
        /// </summary>
        [DataMember]
        public Reference AcquisitionRangeFirstWavelength { get; set; }

        /// <summary>
        /// acquisition range last wavelength
        /// </summary>
        [DataMember]
        public Reference AcquisitionRangeLastWavelength { get; set; }

        /// <summary>
        /// acquisition range first wavelength as set by the user
        /// </summary>
        [DataMember]
        public Reference SettingAcquisitionRangeFirstWavelength { get; set; }

        /// <summary>
        /// acquisition range last wavelength as set by the user
        /// </summary>
        [DataMember]
        public Reference SettingAcquisitionRangeLastWavelength { get; set; }

        /// <summary>
        /// bandwidth
        /// </summary>
        [DataMember]
        public Reference Bandwidth { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - BaseClockPeriod
        /// </summary>
        [DataMember]
        public Reference BaseClockPeriod { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - CD test Pulse Width
        /// </summary>
        [DataMember]
        public Reference Pulse { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - InternalModuleReflection
        /// </summary>
        [DataMember]
        public Reference InternalModuleReflection { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - NormalizationExponent
        /// </summary>
        [DataMember]
        public Reference NormalizationExponent { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - PulseSamplingDelay
        /// </summary>
        [DataMember]
        public Reference PulseSamplingDelay { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - RepetitionPeriod
        /// </summary>
        [DataMember]
        public Reference RepetitionPeriod { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - TimeFromLaserToOutputConnector
        /// </summary>
        [DataMember]
        public Reference TimeFromLaserToOutputConnector { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - TimeToOutputConnector
        /// </summary>
        [DataMember]
        public Reference TimeToOutputConnector { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - PeakToAsePowerRatio
        /// </summary>
        [DataMember]
        public Reference PeakToAsePowerRatio { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - TypicalApdGain
        /// </summary>
        [DataMember]
        public Reference TypicalApdGain { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - TypicalAnalogGain
        /// </summary>
        [DataMember]
        public Reference TypicalAnalogGain { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - ModuleTemperature
        /// </summary>
        [DataMember]
        public Reference ModuleTemperature { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - ApdTemperature
        /// </summary>
        [DataMember]
        public Reference ApdTemperature { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Temperature at Rx PCB
        /// </summary>
        [DataMember]
        public Reference TemperaturePcbRxTop { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Temperature at Rx PCB Bottom
        /// </summary>
        [DataMember]
        public Reference TemperaturePcbRxBottom { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Temperature at APD 1
        /// </summary>
        [DataMember]
        public Reference TemperatureApd1 { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Temperature at APD 2
        /// </summary>
        [DataMember]
        public Reference TemperatureApd2 { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Temperature TEC SOA
        /// </summary>
        [DataMember]
        public Reference TemperatureTecSOA { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Temperature at Monochromator Mod
        /// </summary>
        [DataMember]
        public Reference TemperatureMonochromator { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Temperature at Tx PCB
        /// </summary>
        [DataMember]
        public Reference TemperaturePcbTx { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - TbfTemperature
        /// </summary>
        [DataMember]
        public Reference TbfTemperature { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Max RMS Current Pulsor 1
        /// </summary>
        [DataMember]
        public Reference CurrentPulsor1 { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Max RMS Current Pulsor 2
        /// </summary>
        [DataMember]
        public Reference CurrentPulsor2 { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - StartPosition
        /// </summary>
        [DataMember]
        public Reference PhysicalCaracteristics_startPosition { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Ior
        /// </summary>
        [DataMember]
        public Reference PhysicalCaracteristics_ior { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - RBS
        /// </summary>
        [DataMember]
        public Reference PhysicalCaracteristics_rbs { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - HelixFactor
        /// </summary>
        [DataMember]
        public Reference PhysicalCaracteristics_helixFactor { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Attenuation Typical
        /// </summary>
        [DataMember]
        public Reference PhysicalCaracteristics_typicalFiberAttenuation { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Attenuation Minimum
        /// </summary>
        [DataMember]
        public Reference PhysicalCaracteristics_minimumFiberAttenuation { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Attenuation Maximum
        /// </summary>
        [DataMember]
        public Reference PhysicalCaracteristics_maximumFiberAttenuation { get; set; }

        #endregion

        /// <summary>
        /// Gets or sets Single Ended CD -  Thresholds Used
        /// </summary>
        [DataMember]
        public CdThreshold Thresholds { get; set; }

        /// <summary>
        /// Gets or sets CD - Graphic
        /// </summary>
        [DataMember]
        public Graph ChromaticDispersionGraphic { get; set; }
    }
}
