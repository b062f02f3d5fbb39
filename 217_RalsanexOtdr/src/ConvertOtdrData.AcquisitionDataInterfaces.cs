/*
 * Declares seven COM interop views of an acquisition-data object, nested in ConvertOtdrData, each
 * an IUnknown-based interface with its own IID, so casting a runtime-callable wrapper to one of
 * them makes .NET call QueryInterface with that GUID. The interfaces share the same leading
 * properties in the same order, and each wider one appends members at the end. IAcquisitionData3
 * adds one to IAcquisitionData2, then 4, 5 and 6 add two each, 10 adds fourteen, and 11 adds
 * ApdTemperature. No member carries PreserveSig, so a failing HRESULT from any accessor reaches
 * the caller as an exception rather than a return code.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Otdr
{
  internal static partial class ConvertOtdrData
  {
    /// <summary>
    /// Widest of the views. .NET builds the vtable from declaration order: the three IUnknown
    /// methods first, then each property's getter followed by its setter. Each version therefore
    /// repeats the whole list instead of deriving from the previous interface, because for a
    /// ComImport interface .NET lays out only the members declared in that interface itself.
    /// Reordering, inserting or removing any member here shifts every later slot and sends calls to
    /// the wrong native method.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E8F1636D-BBD1-4E59-8635-DAD74ED34875")]
    internal interface IAcquisitionData11
    {
      /// <summary>
      /// GainMode's getter and setter take slots 3 and 4, after QueryInterface, AddRef and Release.
      /// Each following read-write property takes the next two, so SummedOffsetSamples sits at 5
      /// and 6 and SummedSamples at 7 and 8.
      /// </summary>
      int GainMode { get; set; }

      /// <summary>
      /// By default a float[] in a COM interface signature marshals as a SAFEARRAY of
      /// single-precision values. The getter hands back a managed array filled from it, so changing
      /// its elements does not reach the object; assign the whole array through the setter instead.
      /// </summary>
      float[] SummedOffsetSamples { get; set; }

      float[] SummedSamples { get; set; }

      double RangeStart { get; set; }

      double RangeEnd { get; set; }

      double BaseClockPeriod { get; set; }

      double NominalPulseWidth { get; set; }

      double CalibratedPulseWidth { get; set; }

      double PulseRiseTime { get; set; }

      double PulseFallTime { get; set; }

      double Bandwidth { get; set; }

      double TypicalApdGain { get; set; }

      double TypicalAnalogGain { get; set; }

      double NominalWavelength { get; set; }

      double ExactWavelength { get; set; }

      double InternalModuleReflection { get; set; }

      /// <summary>
      /// Parameter types must match the native signature's width. Declaring this int as a double,
      /// or a double as a float, would read the wrong number of bytes from the call even though the
      /// slot stays correct.
      /// </summary>
      int NumberOfAverages { get; set; }

      int BaseSumBits { get; set; }

      double NormalizationExponent { get; set; }

      double NormalizationGainAppliedForStitch { get; set; }

      double TimeToOutputConnector { get; set; }

      double UsedPortionStart { get; set; }

      double UsedPortionEnd { get; set; }

      double UnfilteredRawDataRmsNoise { get; set; }

      double HighBandwidthFilteredRawDataRmsNoise { get; set; }

      double LowBandwidthFilteredRawDataRmsNoise { get; set; }

      double FresnelCorrection { get; set; }

      double SaturationLevelLinear { get; set; }

      double PulseSamplingDelay { get; set; }

      int NumberOfPhases { get; set; }

      int NumberOfAddedSamplesDecimation { get; set; }

      double HighBandwidthFilter { get; set; }

      double LowBandwidthFilter { get; set; }

      double FilterTransitionPosition { get; set; }

      double StitchComputationStart { get; set; }

      double StitchComputationEnd { get; set; }

      double ExpectedInjectionLinear { get; set; }

      double SpeckleNoiseFor10nsPulse { get; set; }

      /// <summary>
      /// Getter-only, so it takes a single slot. Adding a setter would push every later member one
      /// slot down.
      /// </summary>
      double DeltaT { get; }

      double NormalizationFactor { get; }

      double SaturationLevel { get; }

      double ExpectedInjection { get; }

      /// <summary>
      /// Follows the four getter-only properties and resumes the two-slot pattern. Counting from
      /// GainMode, this is where a miscount of the single-slot members would first show up.
      /// </summary>
      double RepetitionPeriod { get; set; }

      int ExcludedOffsetZoneStart { get; set; }

      int ExcludedOffsetZoneEnd { get; set; }

      /// <summary>
      /// Three more getter-only members, each taking one slot. Seven properties in this interface
      /// have no setter in all.
      /// </summary>
      double HighBandwidthFilteredRmsNoise { get; }

      double LowBandwidthFilteredRmsNoise { get; }

      double UnfilteredRmsNoise { get; }

      double TimeFromLaserToOutputConnector { get; set; }

      double AnalysisDynamicRange { get; set; }

      double TransitionLevelForRecoveryCheck { get; set; }

      /// <summary>
      /// Interface-typed properties marshal as COM interface pointers. The getter yields a wrapper
      /// over the returned object, or null when the native side returns a null pointer.
      /// </summary>
      IAdcPatch AdcPatch { get; set; }

      double MaximumPowerBeforeOscillationLinear { get; set; }

      /// <summary>
      /// A collection interface rather than an array, so its items are reached through that
      /// interface's own members, not through SAFEARRAY marshaling.
      /// </summary>
      IMinimumRecoveryTimeCollection MinimumRecoveryTimeList { get; set; }

      float[] SummedAddedEPForRepRateAnalysisSamples { get; set; }

      ITailingCorrection TailingCorrection { get; set; }

      double FresnelSaturationLevelLinear { get; set; }

      IPonTailingCorrectionCollection PonTailingCorrectionList { get; set; }

      /// <summary>
      /// By default a bool in a COM interface method marshals as VARIANT_BOOL, not as a one-byte or
      /// four-byte value.
      /// </summary>
      bool ApdLinearisationApplied { get; set; }

      /// <summary>
      /// An enum marshals as its underlying integer type, so that type must keep the same width as
      /// the native side expects.
      /// </summary>
      AcquisitionDataLocalErrorType LocalErrorType { get; set; }

      double OffsetMean { get; set; }

      /// <summary>
      /// A single unsigned byte, marshaled as such; giving it a wider type would misread the value.
      /// </summary>
      byte TzCode { get; set; }

      byte VampCode { get; set; }

      /// <summary>
      /// Another SAFEARRAY-marshaled sample buffer, with the same write-back rule as SummedSamples.
      /// </summary>
      float[] SummedInternalSamples { get; set; }

      double TimeToOutputConnectorInternalSamples { get; set; }

      double SaturationMaskingDuration { get; set; }

      double SaturationMaskingRatio { get; set; }

      double ReflectanceOscillationDuration { get; set; }

      double ReflectanceOscillationRatio { get; set; }

      double ApdVbr { get; set; }

      double ApdGainCurveConstant { get; set; }

      double ApdRs { get; set; }

      int ApdId { get; set; }

      /// <summary>
      /// The property shares its name with its enum type. C# resolves this, but code inside the
      /// interface's scope that refers to the type must qualify it if the two names would clash.
      /// </summary>
      AcquisitionFilterType AcquisitionFilterType { get; set; }

      /// <summary>
      /// The only member this interface adds over IAcquisitionData10. It sits in the last two
      /// slots, so reading it needs an object that answers QueryInterface for this interface's
      /// GUID.
      /// </summary>
      double ApdTemperature { get; set; }
    }

    /// <summary>
    /// Same members and order as IAcquisitionData11 minus ApdTemperature, but with its own GUID. A
    /// cast to this view succeeds or fails on its own, regardless of whether the object also
    /// supports the wider view.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("BEE57292-576A-4F2C-A72C-7E01895CD523")]
    internal interface IAcquisitionData10
    {
      int GainMode { get; set; }

      float[] SummedOffsetSamples { get; set; }

      float[] SummedSamples { get; set; }

      double RangeStart { get; set; }

      double RangeEnd { get; set; }

      double BaseClockPeriod { get; set; }

      double NominalPulseWidth { get; set; }

      double CalibratedPulseWidth { get; set; }

      double PulseRiseTime { get; set; }

      double PulseFallTime { get; set; }

      double Bandwidth { get; set; }

      double TypicalApdGain { get; set; }

      double TypicalAnalogGain { get; set; }

      double NominalWavelength { get; set; }

      double ExactWavelength { get; set; }

      double InternalModuleReflection { get; set; }

      int NumberOfAverages { get; set; }

      int BaseSumBits { get; set; }

      double NormalizationExponent { get; set; }

      double NormalizationGainAppliedForStitch { get; set; }

      double TimeToOutputConnector { get; set; }

      double UsedPortionStart { get; set; }

      double UsedPortionEnd { get; set; }

      double UnfilteredRawDataRmsNoise { get; set; }

      double HighBandwidthFilteredRawDataRmsNoise { get; set; }

      double LowBandwidthFilteredRawDataRmsNoise { get; set; }

      double FresnelCorrection { get; set; }

      double SaturationLevelLinear { get; set; }

      double PulseSamplingDelay { get; set; }

      int NumberOfPhases { get; set; }

      int NumberOfAddedSamplesDecimation { get; set; }

      double HighBandwidthFilter { get; set; }

      double LowBandwidthFilter { get; set; }

      double FilterTransitionPosition { get; set; }

      double StitchComputationStart { get; set; }

      double StitchComputationEnd { get; set; }

      double ExpectedInjectionLinear { get; set; }

      double SpeckleNoiseFor10nsPulse { get; set; }

      double DeltaT { get; }

      double NormalizationFactor { get; }

      double SaturationLevel { get; }

      double ExpectedInjection { get; }

      double RepetitionPeriod { get; set; }

      int ExcludedOffsetZoneStart { get; set; }

      int ExcludedOffsetZoneEnd { get; set; }

      double HighBandwidthFilteredRmsNoise { get; }

      double LowBandwidthFilteredRmsNoise { get; }

      double UnfilteredRmsNoise { get; }

      double TimeFromLaserToOutputConnector { get; set; }

      double AnalysisDynamicRange { get; set; }

      double TransitionLevelForRecoveryCheck { get; set; }

      IAdcPatch AdcPatch { get; set; }

      double MaximumPowerBeforeOscillationLinear { get; set; }

      IMinimumRecoveryTimeCollection MinimumRecoveryTimeList { get; set; }

      float[] SummedAddedEPForRepRateAnalysisSamples { get; set; }

      ITailingCorrection TailingCorrection { get; set; }

      double FresnelSaturationLevelLinear { get; set; }

      IPonTailingCorrectionCollection PonTailingCorrectionList { get; set; }

      bool ApdLinearisationApplied { get; set; }

      AcquisitionDataLocalErrorType LocalErrorType { get; set; }

      /// <summary>
      /// First of the fourteen members this version appends after IAcquisitionData6's list.
      /// Everything above must stay in the same order as in that interface.
      /// </summary>
      double OffsetMean { get; set; }

      byte TzCode { get; set; }

      byte VampCode { get; set; }

      /// <summary>
      /// Same SAFEARRAY marshaling as the other float[] members.
      /// </summary>
      float[] SummedInternalSamples { get; set; }

      double TimeToOutputConnectorInternalSamples { get; set; }

      double SaturationMaskingDuration { get; set; }

      double SaturationMaskingRatio { get; set; }

      double ReflectanceOscillationDuration { get; set; }

      double ReflectanceOscillationRatio { get; set; }

      double ApdVbr { get; set; }

      double ApdGainCurveConstant { get; set; }

      double ApdRs { get; set; }

      int ApdId { get; set; }

      /// <summary>
      /// Last member of this version. Anything added after it belongs to a wider interface with a
      /// different GUID, not to this one.
      /// </summary>
      AcquisitionFilterType AcquisitionFilterType { get; set; }
    }

    /// <summary>
    /// Ends at LocalErrorType. It holds every member of IAcquisitionData5 in the same order, plus
    /// two more.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("67581B31-00F7-4464-A53A-7D94DC7E05C2")]
    internal interface IAcquisitionData6
    {
      int GainMode { get; set; }

      float[] SummedOffsetSamples { get; set; }

      float[] SummedSamples { get; set; }

      double RangeStart { get; set; }

      double RangeEnd { get; set; }

      double BaseClockPeriod { get; set; }

      double NominalPulseWidth { get; set; }

      double CalibratedPulseWidth { get; set; }

      double PulseRiseTime { get; set; }

      double PulseFallTime { get; set; }

      double Bandwidth { get; set; }

      double TypicalApdGain { get; set; }

      double TypicalAnalogGain { get; set; }

      double NominalWavelength { get; set; }

      double ExactWavelength { get; set; }

      double InternalModuleReflection { get; set; }

      int NumberOfAverages { get; set; }

      int BaseSumBits { get; set; }

      double NormalizationExponent { get; set; }

      double NormalizationGainAppliedForStitch { get; set; }

      double TimeToOutputConnector { get; set; }

      double UsedPortionStart { get; set; }

      double UsedPortionEnd { get; set; }

      double UnfilteredRawDataRmsNoise { get; set; }

      double HighBandwidthFilteredRawDataRmsNoise { get; set; }

      double LowBandwidthFilteredRawDataRmsNoise { get; set; }

      double FresnelCorrection { get; set; }

      double SaturationLevelLinear { get; set; }

      double PulseSamplingDelay { get; set; }

      int NumberOfPhases { get; set; }

      int NumberOfAddedSamplesDecimation { get; set; }

      double HighBandwidthFilter { get; set; }

      double LowBandwidthFilter { get; set; }

      double FilterTransitionPosition { get; set; }

      double StitchComputationStart { get; set; }

      double StitchComputationEnd { get; set; }

      double ExpectedInjectionLinear { get; set; }

      double SpeckleNoiseFor10nsPulse { get; set; }

      double DeltaT { get; }

      double NormalizationFactor { get; }

      double SaturationLevel { get; }

      double ExpectedInjection { get; }

      double RepetitionPeriod { get; set; }

      /// <summary>
      /// Zone bounds are int while the neighboring members are double, so their slots pass
      /// four-byte values. Keep the types as declared.
      /// </summary>
      int ExcludedOffsetZoneStart { get; set; }

      int ExcludedOffsetZoneEnd { get; set; }

      double HighBandwidthFilteredRmsNoise { get; }

      double LowBandwidthFilteredRmsNoise { get; }

      double UnfilteredRmsNoise { get; }

      double TimeFromLaserToOutputConnector { get; set; }

      double AnalysisDynamicRange { get; set; }

      double TransitionLevelForRecoveryCheck { get; set; }

      IAdcPatch AdcPatch { get; set; }

      double MaximumPowerBeforeOscillationLinear { get; set; }

      IMinimumRecoveryTimeCollection MinimumRecoveryTimeList { get; set; }

      float[] SummedAddedEPForRepRateAnalysisSamples { get; set; }

      ITailingCorrection TailingCorrection { get; set; }

      double FresnelSaturationLevelLinear { get; set; }

      IPonTailingCorrectionCollection PonTailingCorrectionList { get; set; }

      /// <summary>
      /// One of the two members added over IAcquisitionData5, again a VARIANT_BOOL under default
      /// marshaling.
      /// </summary>
      bool ApdLinearisationApplied { get; set; }

      /// <summary>
      /// Final slot of this view; the enum width rule noted for IAcquisitionData11 applies here
      /// too.
      /// </summary>
      AcquisitionDataLocalErrorType LocalErrorType { get; set; }
    }

    /// <summary>
    /// Ends at PonTailingCorrectionList, two members beyond IAcquisitionData4. Casting to it asks
    /// the object for this GUID only.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0BA0E827-A558-4557-B324-7B3823AFD84B")]
    internal interface IAcquisitionData5
    {
      int GainMode { get; set; }

      float[] SummedOffsetSamples { get; set; }

      float[] SummedSamples { get; set; }

      double RangeStart { get; set; }

      double RangeEnd { get; set; }

      double BaseClockPeriod { get; set; }

      double NominalPulseWidth { get; set; }

      double CalibratedPulseWidth { get; set; }

      double PulseRiseTime { get; set; }

      double PulseFallTime { get; set; }

      double Bandwidth { get; set; }

      double TypicalApdGain { get; set; }

      double TypicalAnalogGain { get; set; }

      double NominalWavelength { get; set; }

      double ExactWavelength { get; set; }

      double InternalModuleReflection { get; set; }

      int NumberOfAverages { get; set; }

      int BaseSumBits { get; set; }

      double NormalizationExponent { get; set; }

      double NormalizationGainAppliedForStitch { get; set; }

      double TimeToOutputConnector { get; set; }

      double UsedPortionStart { get; set; }

      double UsedPortionEnd { get; set; }

      double UnfilteredRawDataRmsNoise { get; set; }

      double HighBandwidthFilteredRawDataRmsNoise { get; set; }

      double LowBandwidthFilteredRawDataRmsNoise { get; set; }

      double FresnelCorrection { get; set; }

      double SaturationLevelLinear { get; set; }

      double PulseSamplingDelay { get; set; }

      int NumberOfPhases { get; set; }

      int NumberOfAddedSamplesDecimation { get; set; }

      double HighBandwidthFilter { get; set; }

      double LowBandwidthFilter { get; set; }

      double FilterTransitionPosition { get; set; }

      double StitchComputationStart { get; set; }

      double StitchComputationEnd { get; set; }

      double ExpectedInjectionLinear { get; set; }

      double SpeckleNoiseFor10nsPulse { get; set; }

      double DeltaT { get; }

      double NormalizationFactor { get; }

      double SaturationLevel { get; }

      double ExpectedInjection { get; }

      double RepetitionPeriod { get; set; }

      int ExcludedOffsetZoneStart { get; set; }

      int ExcludedOffsetZoneEnd { get; set; }

      double HighBandwidthFilteredRmsNoise { get; }

      double LowBandwidthFilteredRmsNoise { get; }

      double UnfilteredRmsNoise { get; }

      double TimeFromLaserToOutputConnector { get; set; }

      double AnalysisDynamicRange { get; set; }

      double TransitionLevelForRecoveryCheck { get; set; }

      IAdcPatch AdcPatch { get; set; }

      double MaximumPowerBeforeOscillationLinear { get; set; }

      IMinimumRecoveryTimeCollection MinimumRecoveryTimeList { get; set; }

      float[] SummedAddedEPForRepRateAnalysisSamples { get; set; }

      ITailingCorrection TailingCorrection { get; set; }

      /// <summary>
      /// First of the two members added over IAcquisitionData4.
      /// </summary>
      double FresnelSaturationLevelLinear { get; set; }

      /// <summary>
      /// Last slot of this view. It marshals as an interface pointer and may come back null.
      /// </summary>
      IPonTailingCorrectionCollection PonTailingCorrectionList { get; set; }
    }

    /// <summary>
    /// Ends at TailingCorrection. It extends IAcquisitionData3 by the sample array and the
    /// correction interface below.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("03DAED11-1FF8-48E1-A215-CCBA1242B2D2")]
    internal interface IAcquisitionData4
    {
      int GainMode { get; set; }

      float[] SummedOffsetSamples { get; set; }

      float[] SummedSamples { get; set; }

      double RangeStart { get; set; }

      double RangeEnd { get; set; }

      double BaseClockPeriod { get; set; }

      double NominalPulseWidth { get; set; }

      double CalibratedPulseWidth { get; set; }

      double PulseRiseTime { get; set; }

      double PulseFallTime { get; set; }

      double Bandwidth { get; set; }

      double TypicalApdGain { get; set; }

      double TypicalAnalogGain { get; set; }

      double NominalWavelength { get; set; }

      double ExactWavelength { get; set; }

      double InternalModuleReflection { get; set; }

      int NumberOfAverages { get; set; }

      int BaseSumBits { get; set; }

      double NormalizationExponent { get; set; }

      double NormalizationGainAppliedForStitch { get; set; }

      double TimeToOutputConnector { get; set; }

      double UsedPortionStart { get; set; }

      double UsedPortionEnd { get; set; }

      double UnfilteredRawDataRmsNoise { get; set; }

      double HighBandwidthFilteredRawDataRmsNoise { get; set; }

      double LowBandwidthFilteredRawDataRmsNoise { get; set; }

      double FresnelCorrection { get; set; }

      double SaturationLevelLinear { get; set; }

      double PulseSamplingDelay { get; set; }

      int NumberOfPhases { get; set; }

      int NumberOfAddedSamplesDecimation { get; set; }

      double HighBandwidthFilter { get; set; }

      double LowBandwidthFilter { get; set; }

      double FilterTransitionPosition { get; set; }

      double StitchComputationStart { get; set; }

      double StitchComputationEnd { get; set; }

      double ExpectedInjectionLinear { get; set; }

      double SpeckleNoiseFor10nsPulse { get; set; }

      double DeltaT { get; }

      double NormalizationFactor { get; }

      double SaturationLevel { get; }

      double ExpectedInjection { get; }

      double RepetitionPeriod { get; set; }

      int ExcludedOffsetZoneStart { get; set; }

      int ExcludedOffsetZoneEnd { get; set; }

      double HighBandwidthFilteredRmsNoise { get; }

      double LowBandwidthFilteredRmsNoise { get; }

      double UnfilteredRmsNoise { get; }

      double TimeFromLaserToOutputConnector { get; set; }

      double AnalysisDynamicRange { get; set; }

      double TransitionLevelForRecoveryCheck { get; set; }

      IAdcPatch AdcPatch { get; set; }

      double MaximumPowerBeforeOscillationLinear { get; set; }

      IMinimumRecoveryTimeCollection MinimumRecoveryTimeList { get; set; }

      /// <summary>
      /// Added over IAcquisitionData3. It follows the same copy-out, assign-back rule as the other
      /// float[] members.
      /// </summary>
      float[] SummedAddedEPForRepRateAnalysisSamples { get; set; }

      /// <summary>
      /// Final slot of this view. The getter returns a wrapper or null.
      /// </summary>
      ITailingCorrection TailingCorrection { get; set; }
    }

    /// <summary>
    /// Narrowest view, ending at MaximumPowerBeforeOscillationLinear. Every other interface here
    /// starts with exactly this member list in this order, which is what keeps their shared slots
    /// aligned.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("D71E5776-85EF-4701-B65F-56843426FAC7")]
    internal interface IAcquisitionData2
    {
      int GainMode { get; set; }

      float[] SummedOffsetSamples { get; set; }

      float[] SummedSamples { get; set; }

      double RangeStart { get; set; }

      double RangeEnd { get; set; }

      double BaseClockPeriod { get; set; }

      double NominalPulseWidth { get; set; }

      double CalibratedPulseWidth { get; set; }

      double PulseRiseTime { get; set; }

      double PulseFallTime { get; set; }

      double Bandwidth { get; set; }

      double TypicalApdGain { get; set; }

      double TypicalAnalogGain { get; set; }

      double NominalWavelength { get; set; }

      double ExactWavelength { get; set; }

      double InternalModuleReflection { get; set; }

      int NumberOfAverages { get; set; }

      int BaseSumBits { get; set; }

      /// <summary>
      /// Getter and setter each take one slot here. In this interface and the others, the position
      /// of every member follows only from the members declared above it.
      /// </summary>
      double NormalizationExponent { get; set; }

      double NormalizationGainAppliedForStitch { get; set; }

      double TimeToOutputConnector { get; set; }

      double UsedPortionStart { get; set; }

      double UsedPortionEnd { get; set; }

      double UnfilteredRawDataRmsNoise { get; set; }

      double HighBandwidthFilteredRawDataRmsNoise { get; set; }

      double LowBandwidthFilteredRawDataRmsNoise { get; set; }

      double FresnelCorrection { get; set; }

      double SaturationLevelLinear { get; set; }

      double PulseSamplingDelay { get; set; }

      int NumberOfPhases { get; set; }

      int NumberOfAddedSamplesDecimation { get; set; }

      double HighBandwidthFilter { get; set; }

      double LowBandwidthFilter { get; set; }

      double FilterTransitionPosition { get; set; }

      double StitchComputationStart { get; set; }

      double StitchComputationEnd { get; set; }

      double ExpectedInjectionLinear { get; set; }

      double SpeckleNoiseFor10nsPulse { get; set; }

      /// <summary>
      /// Getter-only, like the three that follow. Each contributes one slot, matching the layout of
      /// the same members in the wider views.
      /// </summary>
      double DeltaT { get; }

      double NormalizationFactor { get; }

      double SaturationLevel { get; }

      double ExpectedInjection { get; }

      double RepetitionPeriod { get; set; }

      int ExcludedOffsetZoneStart { get; set; }

      int ExcludedOffsetZoneEnd { get; set; }

      double HighBandwidthFilteredRmsNoise { get; }

      double LowBandwidthFilteredRmsNoise { get; }

      double UnfilteredRmsNoise { get; }

      double TimeFromLaserToOutputConnector { get; set; }

      double AnalysisDynamicRange { get; set; }

      double TransitionLevelForRecoveryCheck { get; set; }

      IAdcPatch AdcPatch { get; set; }

      /// <summary>
      /// Last member of IAcquisitionData2; the wider views continue their lists from this point.
      /// </summary>
      double MaximumPowerBeforeOscillationLinear { get; set; }
    }

    /// <summary>
    /// Placed after IAcquisitionData2 in the source. The order of the interfaces in the file has no
    /// effect; only member order inside each interface and each GUID matter.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1E6DBDC6-65C7-462A-8FA9-0DF37DD55A5E")]
    internal interface IAcquisitionData3
    {
      int GainMode { get; set; }

      float[] SummedOffsetSamples { get; set; }

      float[] SummedSamples { get; set; }

      double RangeStart { get; set; }

      double RangeEnd { get; set; }

      double BaseClockPeriod { get; set; }

      double NominalPulseWidth { get; set; }

      double CalibratedPulseWidth { get; set; }

      double PulseRiseTime { get; set; }

      double PulseFallTime { get; set; }

      double Bandwidth { get; set; }

      double TypicalApdGain { get; set; }

      double TypicalAnalogGain { get; set; }

      double NominalWavelength { get; set; }

      double ExactWavelength { get; set; }

      double InternalModuleReflection { get; set; }

      int NumberOfAverages { get; set; }

      int BaseSumBits { get; set; }

      double NormalizationExponent { get; set; }

      double NormalizationGainAppliedForStitch { get; set; }

      double TimeToOutputConnector { get; set; }

      double UsedPortionStart { get; set; }

      double UsedPortionEnd { get; set; }

      double UnfilteredRawDataRmsNoise { get; set; }

      double HighBandwidthFilteredRawDataRmsNoise { get; set; }

      double LowBandwidthFilteredRawDataRmsNoise { get; set; }

      double FresnelCorrection { get; set; }

      double SaturationLevelLinear { get; set; }

      double PulseSamplingDelay { get; set; }

      int NumberOfPhases { get; set; }

      int NumberOfAddedSamplesDecimation { get; set; }

      double HighBandwidthFilter { get; set; }

      double LowBandwidthFilter { get; set; }

      double FilterTransitionPosition { get; set; }

      double StitchComputationStart { get; set; }

      double StitchComputationEnd { get; set; }

      double ExpectedInjectionLinear { get; set; }

      double SpeckleNoiseFor10nsPulse { get; set; }

      double DeltaT { get; }

      double NormalizationFactor { get; }

      double SaturationLevel { get; }

      double ExpectedInjection { get; }

      double RepetitionPeriod { get; set; }

      int ExcludedOffsetZoneStart { get; set; }

      int ExcludedOffsetZoneEnd { get; set; }

      double HighBandwidthFilteredRmsNoise { get; }

      double LowBandwidthFilteredRmsNoise { get; }

      double UnfilteredRmsNoise { get; }

      /// <summary>
      /// Another read-write double with two slots, in the same position it holds in every other
      /// view.
      /// </summary>
      double TimeFromLaserToOutputConnector { get; set; }

      double AnalysisDynamicRange { get; set; }

      double TransitionLevelForRecoveryCheck { get; set; }

      IAdcPatch AdcPatch { get; set; }

      double MaximumPowerBeforeOscillationLinear { get; set; }

      /// <summary>
      /// The only member this view adds over IAcquisitionData2. It marshals as an interface pointer
      /// to the collection and may be null.
      /// </summary>
      IMinimumRecoveryTimeCollection MinimumRecoveryTimeList { get; set; }
    }
  }
}
