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
        public Verdict Verdict { get; set; }

        /// <summary>
        /// Gets or sets CD Single Ended Fiber Type
        /// </summary>
        public string FiberType { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Dispersion
        /// </summary>
        public Reference Dispersion { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - DispersionSlope
        /// </summary>
        public Reference DispersionSlope { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - DispersionSlopeCoefficient
        /// </summary>
        public Reference DispersionSlopeCoefficient { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - DispersionCoefficient
        /// </summary>
        public Reference DispersionCoefficient { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - LambdaZero
        /// </summary>
        public Reference LambdaZero { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - SlopeCoefficientAtLambdaZero
        /// </summary>
        public Reference SlopeCoefficientAtLambdaZero { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - DispersionSlopeAtLambdaZero
        /// </summary>
        public Reference DispersionSlopeAtLambdaZero { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - DispersionSlopeCoefficientAtLambdaZero
        /// </summary>
        public Reference DispersionSlopeCoefficientAtLambdaZero { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - MaximumDispersion
        /// </summary>
        public Reference MaximumDispersion { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - MinimumDispersionValue
        /// </summary>
        public Reference MinimumDispersionValue { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - MaximumDispersionValue
        /// </summary>
        public Reference MaximumDispersionValue { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - SecondaryWavelength
        /// </summary>
        public Reference SecondaryWavelength { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - DispersionAtSecondaryWavelength
        /// </summary>
        public Reference DispersionAtSecondaryWavelength { get; set; }

        /// <summary>
        /// Gets or sets DispersionCoefficientAtSecondaryWavelength
        /// </summary>
        public Reference DispersionCoefficientAtSecondaryWavelength { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - DispersionSlopeAtSecondaryWavelength
        /// </summary>
        public Reference DispersionSlopeAtSecondaryWavelength { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - DispersionSlopeCoefficientAtSecondaryWavelength
        /// </summary>
        public Reference DispersionSlopeCoefficientAtSecondaryWavelength { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Fit
        /// </summary>
        public string Fit { get; set; }

        /// <summary>
        /// Gets or sets FitCoefficient
        /// </summary>
        public double[] FitCoefficient { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Fitted RGD Table
        /// </summary>
        public RgdDataTable RgdDataTable { get; set; }

        #region Physical characteristics

        /// <summary>
        /// analysis range first wavelength
        /// </summary>
        public Reference AnalysisRangeFirstWavelength { get; set; }

        /// <summary>
        /// analysis range last wavelength
        /// </summary>
        public Reference AnalysisRangeLastWavelength { get; set; }

        /// <summary>
        /// acquisition range first wavelength
        /// </summary>
        public Reference AcquisitionRangeFirstWavelength { get; set; }

        /// <summary>
        /// acquisition range last wavelength
        /// </summary>
        public Reference AcquisitionRangeLastWavelength { get; set; }

        /// <summary>
        /// acquisition range first wavelength as set by the user
        /// </summary>
        public Reference SettingAcquisitionRangeFirstWavelength { get; set; }

        /// <summary>
        /// acquisition range last wavelength as set by the user
        /// </summary>
        public Reference SettingAcquisitionRangeLastWavelength { get; set; }

        /// <summary>
        /// bandwidth
        /// </summary>
        public Reference Bandwidth { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - BaseClockPeriod
        /// </summary>
        public Reference BaseClockPeriod { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - CD test Pulse Width
        /// </summary>
        public Reference Pulse { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - InternalModuleReflection
        /// </summary>
        public Reference InternalModuleReflection { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - NormalizationExponent
        /// </summary>
        public Reference NormalizationExponent { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - PulseSamplingDelay
        /// </summary>
        public Reference PulseSamplingDelay { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - RepetitionPeriod
        /// </summary>
        public Reference RepetitionPeriod { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - TimeFromLaserToOutputConnector
        /// </summary>
        public Reference TimeFromLaserToOutputConnector { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - TimeToOutputConnector
        /// </summary>
        public Reference TimeToOutputConnector { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - PeakToAsePowerRatio
        /// </summary>
        public Reference PeakToAsePowerRatio { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - TypicalApdGain
        /// </summary>
        public Reference TypicalApdGain { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - TypicalAnalogGain
        /// </summary>
        public Reference TypicalAnalogGain { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - ModuleTemperature
        /// </summary>
        public Reference ModuleTemperature { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - ApdTemperature
        /// </summary>
        public Reference ApdTemperature { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Temperature at Rx PCB
        /// </summary>
        public Reference TemperaturePcbRxTop { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Temperature at Rx PCB Bottom
        /// </summary>
        public Reference TemperaturePcbRxBottom { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Temperature at APD 1
        /// </summary>
        public Reference TemperatureApd1 { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Temperature at APD 2
        /// </summary>
        public Reference TemperatureApd2 { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Temperature TEC SOA
        /// </summary>
        public Reference TemperatureTecSOA { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Temperature at Monochromator Mod
        /// </summary>
        public Reference TemperatureMonochromator { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Temperature at Tx PCB
        /// </summary>
        public Reference TemperaturePcbTx { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - TbfTemperature
        /// </summary>
        public Reference TbfTemperature { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Max RMS Current Pulsor 1
        /// </summary>
        public Reference CurrentPulsor1 { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Max RMS Current Pulsor 2
        /// </summary>
        public Reference CurrentPulsor2 { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - StartPosition
        /// </summary>
        public Reference PhysicalCaracteristics_startPosition { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Ior
        /// </summary>
        public Reference PhysicalCaracteristics_ior { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - RBS
        /// </summary>
        public Reference PhysicalCaracteristics_rbs { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - HelixFactor
        /// </summary>
        public Reference PhysicalCaracteristics_helixFactor { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Attenuation Typical
        /// </summary>
        public Reference PhysicalCaracteristics_typicalFiberAttenuation { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Attenuation Minimum
        /// </summary>
        public Reference PhysicalCaracteristics_minimumFiberAttenuation { get; set; }

        /// <summary>
        /// Gets or sets Single Ended CD - Results - Attenuation Maximum
        /// </summary>
        public Reference PhysicalCaracteristics_maximumFiberAttenuation { get; set; }

        #endregion

        /// <summary>
        /// Gets or sets Single Ended CD -  Thresholds Used
        /// </summary>
        public CdThreshold Thresholds { get; set; }

        /// <summary>
        /// Gets or sets CD - Graphic
        /// </summary>
        public Graph ChromaticDispersionGraphic { get; set; }
    }
}
