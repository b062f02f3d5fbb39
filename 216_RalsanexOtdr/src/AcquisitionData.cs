using System;
using System.Xml.Serialization;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// One acquisition of an OTDR trace at one gain mode: the summed raw samples, their timing and the
    /// receiver settings they were taken with.
    /// </summary>
    /// <remarks>
    /// Sample i of SummedSamples was taken PulseSamplingDelay + i * DeltaT after the pulse left the
    /// laser (absolute time); trace times count from the output connector, TimeToOutputConnector
    /// later. Levels are on the OTDR's 5·log10 scale (dB one way): a linear level L of normalized
    /// samples reads 5·log10(L · 2^(NormalizationExponent - BaseSumBits)), and raw noise is normalized
    /// with NormalizationFactor. Gains (TypicalAnalogGain, TypicalApdGain) are on the same scale.
    /// </remarks>
    [Serializable]
    public partial class AcquisitionData : ICloneable
    {
        private MinimumRecoveryTimeCollection minimumRecoveryTimeList = new MinimumRecoveryTimeCollection();
        private PonTailingCorrectionCollection ponTailingCorrectionList = new PonTailingCorrectionCollection();

        public AcquisitionData()
        {
            this.NumberOfAverages = 1;
            this.NumberOfPhases = 1;
            this.NumberOfAddedSamplesDecimation = 1;
            this.NormalizationGainAppliedForStitch = 1;
        }

        public int GainMode { get; set; }
        public AcquisitionDataLocalErrorType LocalErrorType { get; set; }
        public AcquisitionFilterType AcquisitionFilterType { get; set; }

        public float[] SummedSamples { get; set; }
        public float[] SummedOffsetSamples { get; set; }
        public float[] SummedInternalSamples { get; set; }
        public float[] SummedAdditionalSamples { get; set; }

        /// <summary>Trace times (s) of the first and last samples of the acquisition.</summary>
        public double RangeStart { get; set; }
        public double RangeEnd { get; set; }
        public double UsedPortionStart { get; set; }
        public double UsedPortionEnd { get; set; }
        public double StitchComputationStart { get; set; }
        public double StitchComputationEnd { get; set; }
        public double FilterTransitionPosition { get; set; }
        public int ExcludedOffsetZoneStart { get; set; }
        public int ExcludedOffsetZoneEnd { get; set; }

        /// <summary>Time (s) from the laser pulse to the first sample.</summary>
        public double PulseSamplingDelay { get; set; }
        public double PulseSamplingDelayInternalSamples { get; set; }
        public double TimeToOutputConnector { get; set; }
        public double TimeToOutputConnectorInternalSamples { get; set; }
        public double TimeToOutputConnectorOffset { get; set; }
        public double TimeFromLaserToOutputConnector { get; set; }

        public double BaseClockPeriod { get; set; }
        public int NumberOfPhases { get; set; }
        public int NumberOfAddedSamplesDecimation { get; set; }
        public int NumberOfAverages { get; set; }
        public int BaseSumBits { get; set; }
        public double NormalizationExponent { get; set; }
        public double NormalizationGainAppliedForStitch { get; set; }
        public double RepetitionPeriod { get; set; }

        public double NominalPulseWidth { get; set; }
        public double CalibratedPulseWidth { get; set; }
        public double PulseRiseTime { get; set; }
        public double PulseFallTime { get; set; }
        public double NominalWavelength { get; set; }
        public double ExactWavelength { get; set; }
        public int OutputPort { get; set; }

        public double Bandwidth { get; set; }
        public double HighBandwidthFilter { get; set; }
        public double LowBandwidthFilter { get; set; }
        public double TypicalAnalogGain { get; set; }
        public double TypicalApdGain { get; set; }
        public byte TzCode { get; set; }
        public byte VampCode { get; set; }
        public int ApdId { get; set; }
        public double ApdGainCurveConstant { get; set; }
        public double ApdRs { get; set; }
        public double ApdVbr { get; set; }
        public double ApdTemperature { get; set; }
        public double ApdResponsitivity { get; set; }
        public bool ApdLinearisationApplied { get; set; }

        public double InternalModuleReflection { get; set; }
        public double FresnelCorrection { get; set; }
        public double SpeckleNoiseFor10nsPulse { get; set; }
        public double AnalysisDynamicRange { get; set; }
        public double TransitionLevelForRecoveryCheck { get; set; }
        public double OffsetMean { get; set; }
        public double ReflectanceOscillationDuration { get; set; }
        public double ReflectanceOscillationRatio { get; set; }
        public double SaturationMaskingDuration { get; set; }
        public double SaturationMaskingRatio { get; set; }
        public double MaximumPowerBeforeOscillationLinear { get; set; }

        /// <summary>Raw (not normalized) rms noise of the offset samples, unfiltered and through each filter.</summary>
        public double UnfilteredRawDataRmsNoise { get; set; }
        public double HighBandwidthFilteredRawDataRmsNoise { get; set; }
        public double LowBandwidthFilteredRawDataRmsNoise { get; set; }

        /// <summary>Linear levels, in normalized sample units.</summary>
        public double SaturationLevelLinear { get; set; }
        public double ElectricalSaturationLevelLinear { get; set; }
        public double FresnelSaturationLevelLinear { get; set; }
        public double ExpectedInjectionLinear { get; set; }
        public double ExpectedInjectionOffset { get; set; }

        public AdcPatch AdcPatch { get; set; }
        public TailingCorrection TailingCorrection { get; set; }

        public MinimumRecoveryTimeCollection MinimumRecoveryTimeList
        {
            get { return this.minimumRecoveryTimeList; }
            set { this.minimumRecoveryTimeList = value; }
        }

        public PonTailingCorrectionCollection PonTailingCorrectionList
        {
            get { return this.ponTailingCorrectionList; }
            set { this.ponTailingCorrectionList = value; }
        }

        /// <summary>The acquisition this one was derived from by the signal processing; not saved.</summary>
        [XmlIgnore]
        public AcquisitionData OriginalAcquisitionData { get; set; }

        /// <summary>Time (s) between two samples: the base clock, decimated, over the phases.</summary>
        [XmlIgnore]
        public double DeltaT
        {
            get { return this.NumberOfPhases == 0 ? 0.0 : this.BaseClockPeriod * this.NumberOfAddedSamplesDecimation / this.NumberOfPhases; }
        }

        /// <summary>Number of raw samples summed into one sample: the averages times the decimation.</summary>
        [XmlIgnore]
        public double TotalAveraging
        {
            get { return (double)this.NumberOfAverages * this.NumberOfAddedSamplesDecimation; }
        }

        /// <summary>Scales a summed sample to one normalized sample; 0 without averages.</summary>
        [XmlIgnore]
        public double NormalizationFactor
        {
            get { return this.TotalAveraging > 0 ? Math.Pow(2.0, this.NormalizationExponent - this.BaseSumBits) / this.TotalAveraging : 0.0; }
        }

        /// <summary>Watts per least significant bit at the receiver gains.</summary>
        [XmlIgnore]
        public double WattPerLsb
        {
            get { return 1.0 / Math.Pow(10.0, (this.TypicalAnalogGain + this.TypicalApdGain) / 5.0); }
        }

        [XmlIgnore]
        public double ExpectedInjection
        {
            get { return this.ToLevel(this.ExpectedInjectionLinear); }
        }

        [XmlIgnore]
        public double SaturationLevel
        {
            get { return this.ToLevel(this.SaturationLevelLinear); }
        }

        [XmlIgnore]
        public double FresnelSaturationLevel
        {
            get { return this.ToLevel(this.FresnelSaturationLevelLinear); }
        }

        [XmlIgnore]
        public double UnfilteredRmsNoise
        {
            get { return 5.0 * Math.Log10(this.UnfilteredRawDataRmsNoise * this.NormalizationFactor); }
        }

        [XmlIgnore]
        public double HighBandwidthFilteredRmsNoise
        {
            get { return 5.0 * Math.Log10(this.HighBandwidthFilteredRawDataRmsNoise * this.NormalizationFactor); }
        }

        [XmlIgnore]
        public double LowBandwidthFilteredRmsNoise
        {
            get { return 5.0 * Math.Log10(this.LowBandwidthFilteredRawDataRmsNoise * this.NormalizationFactor); }
        }

        /// <summary>Link loss (dB) after which the backscatter falls to the noise: the dynamic range.</summary>
        [XmlIgnore]
        public double RmsNoiseLinkLoss
        {
            get { return this.ExpectedInjection - this.UnfilteredRmsNoise; }
        }

        /// <summary>Link loss (dB) the backscatter needs to fall under saturation.</summary>
        [XmlIgnore]
        public double SaturationLinkLoss
        {
            get { return this.ExpectedInjection - this.SaturationLevel; }
        }

        /// <summary>Link loss (dB) a reflection needs to fall under the Fresnel saturation.</summary>
        [XmlIgnore]
        public double FresnelSaturationLinkLoss
        {
            get { return this.ExpectedInjection - this.FresnelSaturationLevel; }
        }

        private double ToLevel(double linear)
        {
            return 5.0 * Math.Log10(linear * Math.Pow(2.0, this.NormalizationExponent - this.BaseSumBits));
        }

        [return: Kernos.Unit(Kernos.Unit.s)]
        public double ConvertSampleIndexToTraceTime(int index)
        {
            // A negative delay only marks where the pulse is taken in the range (the OLM sequences put it on the module's
            // internal event; the analysis (208) counts the first sample from it): the samples still start at the pulse.
            return Math.Max(this.PulseSamplingDelay, 0) + index * this.DeltaT - this.TimeToOutputConnector;
        }

        public int ConvertTraceTimeToSampleIndex(double traceTime)
        {
            return (int)Math.Round((traceTime + this.TimeToOutputConnector - Math.Max(this.PulseSamplingDelay, 0)) / this.DeltaT);
        }

        public double ConvertTraceTimeToAbsoluteTime(double traceTime)
        {
            return traceTime + this.TimeToOutputConnector;
        }

        public double ConvertAbsoluteTimeToTraceTime(double absoluteTime)
        {
            return absoluteTime - this.TimeToOutputConnector;
        }

        /// <summary>A copy without any sample array.</summary>
        public AcquisitionData CloneWithoutSamples()
        {
            AcquisitionData clone = (AcquisitionData)this.Clone();
            clone.SummedSamples = null;
            clone.SummedOffsetSamples = null;
            clone.SummedInternalSamples = null;
            clone.SummedAdditionalSamples = null;
            return clone;
        }

        /// <summary>
        /// An acquisition of the internal samples (those taken from the laser on, before the output
        /// connector): their samples, connector time and sampling delay, with the offset samples of this one.
        /// </summary>
        public AcquisitionData CreateAcquisitionDataForInternalSamples()
        {
            AcquisitionData internalData = this.CloneWithoutSamples();
            internalData.SummedSamples = this.SummedInternalSamples == null ? null : (float[])this.SummedInternalSamples.Clone();
            internalData.SummedOffsetSamples = this.SummedOffsetSamples;
            internalData.TimeToOutputConnector = this.TimeToOutputConnectorInternalSamples;
            internalData.PulseSamplingDelay = this.PulseSamplingDelayInternalSamples;
            internalData.RangeStart = internalData.ConvertSampleIndexToTraceTime(0);
            return internalData;
        }

        public virtual object Clone()
        {
            AcquisitionData clone = (AcquisitionData)this.MemberwiseClone();
            clone.SummedSamples = this.SummedSamples == null ? null : (float[])this.SummedSamples.Clone();
            clone.SummedOffsetSamples = this.SummedOffsetSamples == null ? null : (float[])this.SummedOffsetSamples.Clone();
            clone.SummedInternalSamples = this.SummedInternalSamples == null ? null : (float[])this.SummedInternalSamples.Clone();
            clone.SummedAdditionalSamples = this.SummedAdditionalSamples == null ? null : (float[])this.SummedAdditionalSamples.Clone();
            clone.AdcPatch = this.AdcPatch == null ? null : (AdcPatch)this.AdcPatch.Clone();
            clone.TailingCorrection = this.TailingCorrection == null ? null : (TailingCorrection)this.TailingCorrection.Clone();
            clone.minimumRecoveryTimeList = this.minimumRecoveryTimeList == null ? null : (MinimumRecoveryTimeCollection)this.minimumRecoveryTimeList.Clone();
            clone.ponTailingCorrectionList = this.ponTailingCorrectionList == null ? null : (PonTailingCorrectionCollection)this.ponTailingCorrectionList.Clone();
            return clone;
        }
    }
}
