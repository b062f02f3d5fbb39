// Stand-in for the CD/PMD (5700) module controller (see ModuleController.cs): an acquisition as the controller hands
// it out (the completed steps of a multi-acquisition, the acquisitions of an OTDR trace): the settings it was
// acquired with and its summed samples.
extern alias OtdrDataInterop;
using System.Collections.Generic;
using OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop;

namespace Module5700Server
{
    public class AcquisitionData : ServerObject, IAcquisitionData, IAcquisitionData4
    {
        public EGainMode GainMode { get; set; }
        public float[] SummedOffsetSamples { get; set; }
        public float[] SummedSamples { get; set; }
        public double RangeStart { get; set; }
        public double RangeEnd { get; set; }
        public double BaseClockPeriod { get; set; }
        public double NominalPulseWidth { get; set; }
        public double CalibratedPulseWidth { get; set; }
        public double PulseRiseTime { get; set; }
        public double PulseFallTime { get; set; }
        public double Bandwidth { get; set; }
        public double TypicalApdGain { get; set; }
        public double TypicalAnalogGain { get; set; }
        public double NominalWavelength { get; set; }
        public double ExactWavelength { get; set; }
        public double InternalModuleReflection { get; set; }
        public int NumberOfAverages { get; set; }
        public int BaseSumBits { get; set; }
        public double NormalizationExponent { get; set; }
        public double NormalizationGainAppliedForStitch { get; set; }
        public double TimeToOutputConnector { get; set; }
        public double UsedPortionStart { get; set; }
        public double UsedPortionEnd { get; set; }
        public double UnfilteredRawDataRmsNoise { get; set; }
        public double HighBandwidthFilteredRawDataRmsNoise { get; set; }
        public double LowBandwidthFilteredRawDataRmsNoise { get; set; }
        public double FresnelCorrection { get; set; }
        public double SaturationLevelLinear { get; set; }
        public double PulseSamplingDelay { get; set; }
        public int NumberOfPhases { get; set; }
        public int NumberOfAddedSamplesDecimation { get; set; }
        public double HighBandwidthFilter { get; set; }
        public double LowBandwidthFilter { get; set; }
        public double FilterTransitionPosition { get; set; }
        public double StitchComputationStart { get; set; }
        public double StitchComputationEnd { get; set; }
        public double ExpectedInjectionLinear { get; set; }
        public double SpeckleNoiseFor10nsPulse { get; set; }
        public double DeltaT { get { return NumberOfPhases == 0 ? 0 : BaseClockPeriod * NumberOfAddedSamplesDecimation / NumberOfPhases; } }
        public double NormalizationFactor { get { return NumberOfAverages * NumberOfAddedSamplesDecimation; } }
        public double SaturationLevel { get { return SaturationLevelLinear; } }
        public double ExpectedInjection { get { return ExpectedInjectionLinear; } }
        public double RepetitionPeriod { get; set; }
        public int ExcludedOffsetZoneStart { get; set; }
        public int ExcludedOffsetZoneEnd { get; set; }
        public double HighBandwidthFilteredRmsNoise { get { return HighBandwidthFilteredRawDataRmsNoise; } }
        public double LowBandwidthFilteredRmsNoise { get { return LowBandwidthFilteredRawDataRmsNoise; } }
        public double UnfilteredRmsNoise { get { return UnfilteredRawDataRmsNoise; } }
        public double TimeFromLaserToOutputConnector { get; set; }
        public double AnalysisDynamicRange { get; set; }
        public double TransitionLevelForRecoveryCheck { get; set; }
        public IAdcPatch AdcPatch { get; set; }
        public double MaximumPowerBeforeOscillationLinear { get; set; }
        public IMinimumRecoveryTimeCollection MinimumRecoveryTimeList { get; set; }
        public float[] SummedAddedEPForRepRateAnalysisSamples { get; set; }
        public ITailingCorrection TailingCorrection { get; set; }

        /// <summary>A new object with the same values, for an acquisition handed out more than once.</summary>
        public AcquisitionData Copy()
        {
            AcquisitionData copy = new AcquisitionData();
            copy.GainMode = GainMode;
            copy.SummedOffsetSamples = SummedOffsetSamples;
            copy.SummedSamples = SummedSamples;
            copy.RangeStart = RangeStart;
            copy.RangeEnd = RangeEnd;
            copy.BaseClockPeriod = BaseClockPeriod;
            copy.NominalPulseWidth = NominalPulseWidth;
            copy.CalibratedPulseWidth = CalibratedPulseWidth;
            copy.PulseRiseTime = PulseRiseTime;
            copy.PulseFallTime = PulseFallTime;
            copy.Bandwidth = Bandwidth;
            copy.TypicalApdGain = TypicalApdGain;
            copy.TypicalAnalogGain = TypicalAnalogGain;
            copy.NominalWavelength = NominalWavelength;
            copy.ExactWavelength = ExactWavelength;
            copy.InternalModuleReflection = InternalModuleReflection;
            copy.NumberOfAverages = NumberOfAverages;
            copy.BaseSumBits = BaseSumBits;
            copy.NormalizationExponent = NormalizationExponent;
            copy.NormalizationGainAppliedForStitch = NormalizationGainAppliedForStitch;
            copy.TimeToOutputConnector = TimeToOutputConnector;
            copy.UsedPortionStart = UsedPortionStart;
            copy.UsedPortionEnd = UsedPortionEnd;
            copy.UnfilteredRawDataRmsNoise = UnfilteredRawDataRmsNoise;
            copy.HighBandwidthFilteredRawDataRmsNoise = HighBandwidthFilteredRawDataRmsNoise;
            copy.LowBandwidthFilteredRawDataRmsNoise = LowBandwidthFilteredRawDataRmsNoise;
            copy.FresnelCorrection = FresnelCorrection;
            copy.SaturationLevelLinear = SaturationLevelLinear;
            copy.PulseSamplingDelay = PulseSamplingDelay;
            copy.NumberOfPhases = NumberOfPhases;
            copy.NumberOfAddedSamplesDecimation = NumberOfAddedSamplesDecimation;
            copy.HighBandwidthFilter = HighBandwidthFilter;
            copy.LowBandwidthFilter = LowBandwidthFilter;
            copy.FilterTransitionPosition = FilterTransitionPosition;
            copy.StitchComputationStart = StitchComputationStart;
            copy.StitchComputationEnd = StitchComputationEnd;
            copy.ExpectedInjectionLinear = ExpectedInjectionLinear;
            copy.SpeckleNoiseFor10nsPulse = SpeckleNoiseFor10nsPulse;
            copy.RepetitionPeriod = RepetitionPeriod;
            copy.ExcludedOffsetZoneStart = ExcludedOffsetZoneStart;
            copy.ExcludedOffsetZoneEnd = ExcludedOffsetZoneEnd;
            copy.TimeFromLaserToOutputConnector = TimeFromLaserToOutputConnector;
            copy.AnalysisDynamicRange = AnalysisDynamicRange;
            copy.TransitionLevelForRecoveryCheck = TransitionLevelForRecoveryCheck;
            copy.AdcPatch = AdcPatch;
            copy.MaximumPowerBeforeOscillationLinear = MaximumPowerBeforeOscillationLinear;
            copy.MinimumRecoveryTimeList = MinimumRecoveryTimeList;
            copy.SummedAddedEPForRepRateAnalysisSamples = SummedAddedEPForRepRateAnalysisSamples;
            copy.TailingCorrection = TailingCorrection;
            return copy;
        }
    }

    /// <summary>
    /// Acquisitions handed out by index: the completed steps once each, a trace's acquisitions as new copies at each
    /// read (copyItems). Changes are refused.
    /// </summary>
    public class AcquisitionDataCollection : ServerObject, IAcquisitionDataCollection
    {
        private readonly List<AcquisitionData> items;
        private readonly bool copyItems;

        internal AcquisitionDataCollection(List<AcquisitionData> items, bool copyItems)
        {
            this.items = items;
            this.copyItems = copyItems;
        }

        public IAcquisitionData this[int Index]
        {
            get { return copyItems ? items[Index].Copy() : items[Index]; }
        }

        public object _NewEnum
        {
            get { return items.GetEnumerator(); }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public void Add(IAcquisitionData AcquisitionData)
        {
            throw new System.NotSupportedException();
        }

        public void RemoveAt(int Index)
        {
            throw new System.NotSupportedException();
        }

        public void Clear()
        {
            throw new System.NotSupportedException();
        }

        public IAcquisitionData FindAcquisitionData(int Mode)
        {
            for (int index = 0; index < items.Count; ++index)
            {
                if ((int)items[index].GainMode == Mode)
                {
                    return this[index];
                }
            }
            return null;
        }
    }
}
