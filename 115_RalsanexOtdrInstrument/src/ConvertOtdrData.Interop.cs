using System;
using System.Collections;
using System.Runtime.InteropServices;

using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Instrument.Interop;

namespace Ralsanex.Otdr.Instrument
{
    // The interfaces of the OTDR data COM library through which ConvertOtdrData passes traces to
    // and from the module and the signal processing server. The library's type library is not in
    // the tree; these are its definitions as 217's ConvertOtdrData declares them, member for member
    // (the IUnknown interfaces' vtable order), embedded in this assembly as its interop types.
    internal static partial class ConvertOtdrData
    {
        /// <summary>
        /// This is an IUnknown COM import, so member order defines the vtable slots. Properties
        /// must not be reordered, inserted or removed, and get-only members must stay get-only.
        /// </summary>
        [ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [Guid("BB34A9CA-EA71-4e7a-B5D1-72B4FA0B082A")]
        internal interface IAcquisitionData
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

            /// <summary>
            /// These get-only values are exposed as read-only and still take a vtable slot in this
            /// position.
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
        }

        /// <summary>
        /// Version 6 is IAcquisitionData5 with ApdLinearisationApplied and LocalErrorType appended.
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
        }

        /// <summary>
        /// Version 5 is IAcquisitionData4 with FresnelSaturationLevelLinear and
        /// PonTailingCorrectionList appended.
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

          double FresnelSaturationLevelLinear { get; set; }

          IPonTailingCorrectionCollection PonTailingCorrectionList { get; set; }
        }

        /// <summary>
        /// Version 4 is IAcquisitionData3 with SummedAddedEPForRepRateAnalysisSamples and
        /// TailingCorrection appended.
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

          float[] SummedAddedEPForRepRateAnalysisSamples { get; set; }

          ITailingCorrection TailingCorrection { get; set; }
        }

        /// <summary>
        /// Version 2 ends at MaximumPowerBeforeOscillationLinear and is the shortest list here. Every
        /// other version starts with exactly these members in this order, so any change to this prefix
        /// must be made identically in all of them.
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
        }

        /// <summary>
        /// Version 3 is IAcquisitionData2 with MinimumRecoveryTimeList appended. Its place after
        /// version 2 in this file has no effect, since only the member order inside each interface and
        /// its GUID matter.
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

          double TimeFromLaserToOutputConnector { get; set; }

          double AnalysisDynamicRange { get; set; }

          double TransitionLevelForRecoveryCheck { get; set; }

          IAdcPatch AdcPatch { get; set; }

          double MaximumPowerBeforeOscillationLinear { get; set; }

          IMinimumRecoveryTimeCollection MinimumRecoveryTimeList { get; set; }
        }

        /// <summary>
        /// A COM collection with an indexer, a count and an enumerator. The member order again
        /// fixes the vtable layout.
        /// </summary>
        [ComImport]
        [Guid("42995B74-BD0F-4BF1-AC31-892E005DACCF")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IAcquisitionDataCollection
        {
            IAcquisitionData this[int Index] { get; }
            /// <summary>
            /// Hands back the raw IUnknown of the COM enumerator rather than a managed IEnumerator.
            /// Callers that want foreach must wrap or cast it themselves.
            /// </summary>
            object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
            int Count { get; }
            /// <summary>
            /// Explicit Interface marshaling hands the native side an interface pointer rather than
            /// an IDispatch or a variant.
            /// </summary>
            void Add([In, MarshalAs(UnmanagedType.Interface)] IAcquisitionData AcquisitionData);
            void RemoveAt(int Index);
            void Clear();
            /// <summary>
            /// The return attribute only changes how the result is marshaled. Whether a miss gives
            /// null or a COM error depends on the native implementation.
            /// </summary>
            [return: MarshalAs(UnmanagedType.Interface)]
            IAcquisitionData FindAcquisitionData(int Mode);
        }

        [ComImport]
        [Guid("2D42A150-F3F3-421D-A854-9B9CCEEE7FD1")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IAcquisitionSettings
        {
            double Wavelength { get; set; }
            double Range { get; set; }
            double Pulse { get; set; }
            int Duration { get; set; }
            int Offset { get; set; }
            bool RealTime { get; set; }
            bool HighResolution { get; set; }
        }

        /// <summary>
        /// Extends IAdcPatch with two trailing members that use DispIds from the 0x6003xxxx range.
        /// </summary>
        [ComImport]
        [Guid("B03F1732-ADAD-491A-9120-AAC9C8793297")]
        [InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IAdcPatch2
        {
            [DispId(0x60020000)]
            double AdcPipelinePatchDurationToApply { get; set; }
            [DispId(0x60020002)]
            double AdcPipelinePatchFilterBandwidth { get; set; }
            [DispId(0x60020004)]
            int AdcPipelinePatchTriggerLevel { get; set; }
            [DispId(0x60020006)]
            string AdcModel { get; set; }
            /// <summary>
            /// The first member beyond IAdcPatch; it must stay after AdcModel.
            /// </summary>
            [DispId(0x60030000)]
            double RelativeGlitchAmplitude { get; set; }
            [DispId(0x60030002)]
            double HighSnrMaximumTraceDistortion { get; set; }
        }

        [ComImport]
        [Guid("BB1195D7-7AD4-44B7-AA91-AD5C254A067D")]
        [InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IAdcPatch
        {
            [DispId(0x60020000)]
            double AdcPipelinePatchDurationToApply { get; set; }
            [DispId(0x60020002)]
            double AdcPipelinePatchFilterBandwidth { get; set; }
            [DispId(0x60020004)]
            int AdcPipelinePatchTriggerLevel { get; set; }
            [DispId(0x60020006)]
            string AdcModel { get; set; }
        }

        [Guid("366D33B8-0D39-41CC-8517-D1252AA0CB24")]
        [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IEvent
        {
            /// <summary>
            /// Member order is the vtable order for an IUnknown interface. Reordering, inserting or
            /// removing a member makes calls land in the wrong slot of the native object, with no
            /// error at compile time.
            /// </summary>
            double Position { get; set; }
            double Length { get; set; }
            string Comment { get; set; }
        }

        [Guid("A0C783FC-D463-46B7-A39B-EA2FA56B4965")]
        [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IEventCollection
        {
            /// <summary>
            /// This indexer is the first slot, ahead of _NewEnum and Count. The collection
            /// interfaces share this slot pattern, and each must keep it.
            /// </summary>
            ConvertOtdrData.IEvent this[int Index] { get; }
            /// <summary>
            /// The enumerator comes back as a raw IUnknown, not as a typed enumerator. A caller has
            /// to query it for an enumeration interface before iterating.
            /// </summary>
            object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
            int Count { get; }

            void Add([In, MarshalAs(UnmanagedType.Interface)] ConvertOtdrData.IEvent Event);
            void Clear();
            /// <summary>
            /// These four are read-only views of specific events kept by the collection. They sit
            /// after Clear in the vtable, and that order must be kept.
            /// </summary>
            ConvertOtdrData.IPhysicalEvent FiberEndEvent { get; }
            ConvertOtdrData.IPhysicalEvent LaunchLevelEvent { get; }
            ConvertOtdrData.IPhysicalEvent SpanStartEvent { get; }
            ConvertOtdrData.IPhysicalEvent SpanEndEvent { get; }
        }

        [Guid("645183C2-FC93-4D0F-B868-3F5760AD7208")]
        [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IJobInformation
        {
            string Identifier { get; set; }
            string MaintenanceReason { get; set; }
            string UserNameA { get; set; }
            string UserNameB { get; set; }
            string CustomerName { get; set; }
            string CompanyName { get; set; }
        }

        [Guid("9D49A8CF-328A-48BB-9061-A25AF9206D8A")]
        [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IMinimumRecoveryTime 
        {
            [DispId(1610743808)]double PeakToRbs { get; set; }
            [DispId(1610743810)]double MinimumRecoveryTime { get; set; }
        }

        [Guid("1159F841-464F-4D02-9172-67F25A467774")]
        [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IMinimumRecoveryTimeCollection
        {
            [DispId(0)] IMinimumRecoveryTime this[int Index] { get; }
            [DispId(-4)] System.Collections.IEnumerator GetEnumerator();
            /// <summary>
            /// The DispId on the getter repeats the property's ID.
            /// </summary>
            [DispId(1)] int Count { [DispId(1)] get; }

            /// <summary>
            /// The new item is passed as a COM interface pointer and not as a variant, which
            /// matches the early-bound slot.
            /// </summary>
            [DispId(2)] void Add([In, MarshalAs(UnmanagedType.Interface)]IMinimumRecoveryTime NewItem);
            [DispId(3)] void RemoveAt(int Index);
            [DispId(4)] void Clear();
        }

        [Guid("EFAE5B77-5F25-4B72-977E-8F82C2FC9907")]
        [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IModule7000DInformation
        {
            string ModelName { get; set; }
            string ModelType { get; set; }
            string SerialNumber { get; set; }
            /// <summary>
            /// A DateTime on a COM interface marshals as an OLE Automation DATE. A value outside
            /// the range DATE can hold cannot be passed across.
            /// </summary>
            DateTime ManufacturingDate { get; set; }
            EFiberCode FiberCode { get; set; }
            /// <summary>
            /// A string marshals as a BSTR by default. The marshaller frees the returned BSTR after
            /// copying it into a managed string.
            /// </summary>
            string FpgaVersion { get; set; }
            string PcbVersion { get; set; }
            string PcbSerialNumber { get; set; }
            string ProductVersion { get; set; }
            DateTime LastCalibrationDate { get; set; }
        }

        [Guid("D7A6C344-FE0C-4456-85C8-5DECAC3760E0")]
        [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IModule7000DInformation2
        {
            /// <summary>
            /// This interface repeats all ten slots of IModule7000DInformation in the same order,
            /// then appends four version and serial fields.
            /// </summary>
            string ModelName { get; set; }
            string ModelType { get; set; }
            string SerialNumber { get; set; }
            DateTime ManufacturingDate { get; set; }
            EFiberCode FiberCode { get; set; }
            string FpgaVersion { get; set; }
            string PcbVersion { get; set; }
            string PcbSerialNumber { get; set; }
            string ProductVersion { get; set; }
            DateTime LastCalibrationDate { get; set; }
            string CpuPcbVersion { get; set; }
            string CpuPcbSerialNumber { get; set; }
            string PowerMeterVersion { get; set; }
            string PowerMeterSerialNumber { get; set; }
        }

        [Guid("7813C631-45FF-46CE-9B57-DFE0B92C46EB")]
        [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IModule7000Information
        {
            /// <summary>
            /// This interface repeats the first five slots of IModuleInformation, then continues
            /// with its own fields.
            /// </summary>
            string ModelName { get; set; }
            string ModelType { get; set; }
            string SerialNumber { get; set; }
            DateTime ManufacturingDate { get; set; }
            EFiberCode FiberCode { get; set; }
            string AnalogPcbNumber { get; set; }
            int ModelNumber { get; set; }
            string PcbRevision { get; set; }
            string HardwareRevision { get; set; }
        }

        [Guid("F1EF0EC3-B64F-4295-A469-01ADE31ABC9F")]
        [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IModuleInformation
        {
            string ModelName { get; set; }
            string ModelType { get; set; }
            string SerialNumber { get; set; }
            DateTime ManufacturingDate { get; set; }
            EFiberCode FiberCode { get; set; }
        }

        [Guid("A1A739A4-D8F0-42DC-B280-9BEEA704D44B")]
        [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IPhysicalEvent
        {
            double Position { get; set; }
            double Length { get; set; }
            string Comment { get; set; }
            EventType Type { get; set; }
            int Status { get; set; }
            int SubCursorA { get; set; }
            int CursorA { get; set; }
            int CursorB { get; set; }
            int SubCursorB { get; set; }
            double Loss { get; set; }
            double CurveLevel { get; set; }
            double LocalNoise { get; set; }
            double Reflectance { get; set; }
            double PeakReflectionToRbs { get; set; }
            ConvertOtdrData.ISubEventCollection SubEvents { get; set; }
        }

        [Guid("0FA71B62-73ED-40C3-B60D-6AA454F8F2EA")]
        [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IPhysicalFiberSectionCharacteristics
        {
            double StartPosition { get; set; }
            double Ior { get; set; }
            double Rbs { get; set; }
            double HelixFactor { get; set; }
            double TypicalFiberAttenuation { get; }
            double MinimumFiberAttenuation { get; }
            double MaximumFiberAttenuation { get; }

            /// <summary>
            /// This method is the only way to set the three attenuation values, since their
            /// properties have getters only. Its parameter order is minimum, maximum, typical,
            /// which differs from the order of the getters above.
            /// </summary>
            void ChangeFiberAttenuation(double MinimumFiberAttenuation, double MaximumFiberAttenuation, double TypicalFiberAttenuation);
        }

        [Guid("82D88582-9B4C-489F-8B78-059C6FD25EFB")]
        [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IPhysicalFiberSectionCharacteristics2
        {
            /// <summary>
            /// The first eight slots match IPhysicalFiberSectionCharacteristics in the same order.
            /// </summary>
            double StartPosition { get; set; }
            double Ior { get; set; }
            double Rbs { get; set; }
            double HelixFactor { get; set; }
            double TypicalFiberAttenuation { get; }
            double MinimumFiberAttenuation { get; }
            double MaximumFiberAttenuation { get; }

            /// <summary>
            /// This method keeps its place between the attenuation getters and FiberCode because
            /// the slot order must match the native layout. FiberCode must stay the last slot even
            /// though properties come before it elsewhere.
            /// </summary>
            void ChangeFiberAttenuation(double MinimumFiberAttenuation, double MaximumFiberAttenuation, double TypicalFiberAttenuation);
            EFiberCode FiberCode { get; set; }
        }

        [Guid("FC699B82-5143-4522-9ADB-99A80FE62B6B")]
        [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IPhysicalFiberSectionCharacteristicsCollection
        {
            ConvertOtdrData.IPhysicalFiberSectionCharacteristics this[int Index] { get; }
            object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
            int Count { get; }

            void Add([In, MarshalAs(UnmanagedType.Interface)] ConvertOtdrData.IPhysicalFiberSectionCharacteristics Section);
            void RemoveAt([In] int Index);
            void Clear();
        }

        [Guid("E38FC02F-1028-4F71-A5EC-38CF75B1A570")]
        [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IPonTailingCorrection 
        {
            [DispId(1610743808)]double Pole { get; set; }
            [DispId(1610743810)]double Gain { get; set; }
        }

        [Guid("BEA0FF86-1F2E-42B5-9392-2D38A1686A9C")]
        [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IPonTailingCorrection2 
        {
            /// <summary>
            /// Pole and Gain keep the same DispIds as in IPonTailingCorrection, so late-bound
            /// callers written for version 1 still resolve. RxStage takes a new ID.
            /// </summary>
            [DispId(1610743808)]double Pole { get; set; }
            [DispId(1610743810)]double Gain { get; set; }
            [DispId(1610809344)]RxStage RxStage { get; set; }
        }

        /// <summary>
        /// With InterfaceIsIUnknown the members map to vtable slots in declaration order, so
        /// reordering, inserting or removing a property shifts every later slot and calls the wrong
        /// native method.
        /// </summary>
        [ComImport, Guid("31546933-694D-43F4-AFAB-755D80EEE09E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ITrace4
        {
            IEventCollection EventTable { get; set; }
            double DisplayRange { get; set; }
            double InjectionLevel { get; set; }
            string Comment { get; set; }
            IJobInformation JobInformation { get; set; }
            DateTime Date { get; set; }
            IModuleInformation ModuleInformation { get; set; }
            IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set; }
            /// <summary>
            /// Boxed as object but marshalled as a COM interface pointer, so a value assigned here
            /// must be a COM-visible object, not a plain managed value.
            /// </summary>
            object MonitoringInformation { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
            object MonitoringThresholds { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
            ISoftwareContext SoftwareContext { get; set; }
            double RmsNoise { get; set; }
            double SpansLoss { get; set; }
            double SpansLength { get; set; }
            double TotalOrl { get; set; }
            double RbsInternalModuleFiber { get; set; }
            double FiberCInjectionLevelCorrection { get; set; }
            double ModuleTemperature { get; set; }
            double ApdTemperature { get; set; }
        }

        /// <summary>
        /// The interfaces in this file are declared by hand against the trace component's native
        /// layout. For every IUnknown-based interface, member order defines the vtable slot order.
        /// Reordering, inserting or removing a member shifts every later slot, so calls silently
        /// reach the wrong native method. The Guid is what a cast asks for through QueryInterface.
        /// If the object does not implement that interface, the cast throws InvalidCastException.
        /// </summary>
        [ComImport, Guid("561DEE7F-F002-432B-B7DC-C52213075F2F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ISoftwareContext
        {
            /// <summary>
            /// Strings cross as BSTRs. The marshaller allocates and frees them, so callers see
            /// ordinary managed strings.
            /// </summary>
            [return:MarshalAs(UnmanagedType.BStr)]string AnalysisVersion { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string InstrumentVersion { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string AcquisitionVersion { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string AcquisitionSoftwareVersion { get; set; }
        }

        /// <summary>
        /// This redeclares every member of ISinglePulseTrace instead of inheriting it. A ComImport
        /// interface does not lay out base members in its own vtable, so each version must list the
        /// full slot sequence from the start. Only members added after the last shared one may
        /// differ between versions.
        /// </summary>
        [ComImport, Guid("31543233-D18A-4E02-B045-87E315CAC1C8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ISinglePulseTrace2
        {
            /// <summary>
            /// Each read-write property takes two slots, getter then setter. The getter-only
            /// NumberOfSamples below takes one. Turning a property read-only or read-write changes
            /// the slot count.
            /// </summary>
            [return:MarshalAs(UnmanagedType.Interface)]IEventCollection EventTable { get; set; }
            double DisplayRange { get; set; }
            double InjectionLevel { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string Comment { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IJobInformation JobInformation { get; set; }
            /// <summary>
            /// DateTime is marshalled as an OLE Automation DATE by default. Time-of-day precision
            /// follows that format.
            /// </summary>
            DateTime Date { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IModuleInformation ModuleInformation { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set; }
            /// <summary>
            /// These are typed as object but marshalled as interface pointers. The caller must cast
            /// to a concrete interface before use, and that cast performs its own QueryInterface.
            /// </summary>
            object MonitoringInformation { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            object MonitoringThresholds { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            [return:MarshalAs(UnmanagedType.Interface)]ISoftwareContext SoftwareContext { get; set; }
            double RmsNoise { get; set; }
            double SpansLoss { get; set; }
            double SpansLength { get; set; }
            double TotalOrl { get; set; }
            double SamplingPeriod { get; set; }
            /// <summary>
            /// Samples are copied across as a SAFEARRAY of doubles on each get and set. Changing
            /// the returned array does not change the trace until the whole array is assigned back.
            /// Reading it inside a loop copies it each time.
            /// </summary>
            double[] Samples { [return:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] get; [param:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8), In] set; }
            [return:MarshalAs(UnmanagedType.Interface)]IAcquisitionDataCollection AcquisitionDatas { get; set; }
            /// <summary>
            /// Read-only here, so it occupies one vtable slot where the properties around it occupy
            /// two.
            /// </summary>
            int NumberOfSamples { get; }
            double ExpectedInjection { get; set; }
            double InjectionCorrection { get; set; }
            double CalibratedFrontEndConnectorLoss { get; set; }
            double RangeStart { get; set; }
            double RangeEnd { get; set; }
            double SaturationLevel { get; set; }
            double ScaleFactor { get; set; }
        }

        /// <summary>
        /// Dual interface: calls can go through the vtable or through IDispatch by DispId. DispId 0
        /// makes the indexer the default member. DispId -4 is the standard enumerator id, which
        /// lets foreach work through GetEnumerator.
        /// </summary>
        [ComImport, Guid("D5C0DEB3-CD1A-48EC-AE8A-01C112B95584"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IPonTailingCorrectionCollection
        {
            /// <summary>
            /// Which index base is valid is decided by the native collection, not by this
            /// declaration.
            /// </summary>
            [DispId(0)] IPonTailingCorrection this[int Index] { [DispId(0)] get; }
            [DispId(-4)]IEnumerator GetEnumerator();
            [DispId(1)]int Count { get; }

            [DispId(2)] void Add([In, MarshalAs(UnmanagedType.Interface)] IPonTailingCorrection NewItem);
            [DispId(3)] void RemoveAt([In] int Index);
            [DispId(4)] void Clear();
        }

        /// <summary>
        /// Dual interface whose DispIds step by two. Each property's getter and setter share one
        /// id, so these ids follow the declaration order. Keep them in step when editing.
        /// </summary>
        [ComImport, Guid("A1D7F384-3D3A-40D6-9890-35D7724D6398"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface ITailingCorrection
        {
            [DispId(1610743808)] double SlopeCorrection { get; set; }
            [DispId(1610743810)] double OrdinateCorrection { get; set; }
            [DispId(1610743812)] double OffsetCorrection { get; set; }
        }

                /// <summary>
                /// Unlike IPonTailingCorrectionCollection, enumeration here is exposed only as the raw
                /// _NewEnum IUnknown, so foreach is not available. Iterate with Count and the indexer
                /// instead.
                /// </summary>
                [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("F2888E67-55F2-4542-8AFF-F7F0A3132134")]
                internal interface ISubEventCollection
                {
            	    [return:MarshalAs(UnmanagedType.Interface)]ISubEvent this[int Index] { get;}
            	    /// <summary>
            	    /// The returned IUnknown has to be queried for an enumerator interface before it can be
            	    /// stepped.
            	    /// </summary>
            	    object _NewEnum { [return:MarshalAs(UnmanagedType.IUnknown)] get;}
            	    int Count { get;}
            	    void Add([In, MarshalAs(UnmanagedType.Interface)] ISubEvent Event);
            	    void RemoveAt([In] int Index);
            	    void Clear();
                }

        /// <summary>
        /// Position is a distance value, and PositionIndex and PeakPositionIndex are sample
        /// indices. Which one a converter reads decides whether it needs SamplingPeriod to convert.
        /// </summary>
        [ComImport, Guid("AF035462-B598-4EDA-8803-BE95E3595416"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ISubEvent
        {
            double Position { get; set; }
            /// <summary>
            /// The enum comes from the data model. Its underlying size has to match the native
            /// field for the slots after it to line up.
            /// </summary>
            EventType Type { get; set; }
            int Status { get; set; }
            int PositionIndex { get; set; }
            int PeakPositionIndex { get; set; }
            double Loss { get; set; }
            double Reflectance { get; set; }
        }

        /// <summary>
        /// This is the common head of the trace interfaces. Its fifteen properties appear in the
        /// same order at the start of every ISinglePulseTrace version, so the two layouts must stay
        /// aligned.
        /// </summary>
        [ComImport, Guid("343F4AB8-5558-47F3-AD58-E8937C460C00"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ITrace
        {
            [return:MarshalAs(UnmanagedType.Interface)]IEventCollection EventTable { get; set; }
            double DisplayRange { get; set; }
            double InjectionLevel { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string Comment { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IJobInformation JobInformation { get; set; }
            DateTime Date { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IModuleInformation ModuleInformation { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set; }
            object MonitoringInformation { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            object MonitoringThresholds { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            [return:MarshalAs(UnmanagedType.Interface)]ISoftwareContext SoftwareContext { get; set; }
            double RmsNoise { get; set; }
            double SpansLoss { get; set; }
            double SpansLength { get; set; }
            double TotalOrl { get; set; }
        }

        /// <summary>
        /// The ITrace sequence plus two correction values, appended at the end.
        /// </summary>
        [ComImport, Guid("78BBFE33-691A-43F8-8764-F996ED271987"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ITrace2
        {
            [return:MarshalAs(UnmanagedType.Interface)]IEventCollection EventTable { get; set; }
            double DisplayRange { get; set; }
            double InjectionLevel { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string Comment { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IJobInformation JobInformation { get; set; }
            DateTime Date { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IModuleInformation ModuleInformation { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set; }
            object MonitoringInformation { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            object MonitoringThresholds { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            [return:MarshalAs(UnmanagedType.Interface)]ISoftwareContext SoftwareContext { get; set; }
            double RmsNoise { get; set; }
            double SpansLoss { get; set; }
            double SpansLength { get; set; }
            double TotalOrl { get; set; }
            double RbsInternalModuleFiber { get; set; }
            double FiberCInjectionLevelCorrection { get; set; }
        }

        /// <summary>
        /// The ITrace2 sequence plus module temperature, appended at the end.
        /// </summary>
        [ComImport, Guid("CF9B2FAB-FEC4-4417-AFE4-1E07924BB171"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ITrace3
        {
            [return:MarshalAs(UnmanagedType.Interface)]IEventCollection EventTable { get; set; }
            double DisplayRange { get; set; }
            double InjectionLevel { get; set; }
            [return:MarshalAs(UnmanagedType.BStr)]string Comment { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IJobInformation JobInformation { get; set; }
            DateTime Date { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IModuleInformation ModuleInformation { get; set; }
            [return:MarshalAs(UnmanagedType.Interface)]IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set; }
            object MonitoringInformation { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            object MonitoringThresholds { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set; }
            [return:MarshalAs(UnmanagedType.Interface)]ISoftwareContext SoftwareContext { get; set; }
            double RmsNoise { get; set; }
            double SpansLoss { get; set; }
            double SpansLength { get; set; }
            double TotalOrl { get; set; }
            double RbsInternalModuleFiber { get; set; }
            double FiberCInjectionLevelCorrection { get; set; }
            double ModuleTemperature { get; set; }
        }

                /// <summary>
                /// Raw samples are unsigned 16-bit values in a SAFEARRAY of VT_UI2. They are a separate
                /// array from the double Samples, and are copied whole on each access.
                /// </summary>
                [ComImport, Guid("286CFD18-097D-4B84-AA34-12FCCF19F693"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
                internal interface IRawSamples
                {
            	    ushort[] RawSamples { [return:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI2)] get; [param: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI2), In] set;}
                }

                /// <summary>
                /// This is the base trace layout. Versions 2 to 5 start with these exact members in this
                /// order and add ScaleFactor and the rest after SaturationLevel. Editing this list means
                /// editing each version the same way.
                /// </summary>
                [ComImport, Guid("C755075A-4957-44BD-80BC-33F75AF38ED4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
                internal interface ISinglePulseTrace
                {
            	    [return:MarshalAs(UnmanagedType.Interface)]IEventCollection EventTable { get; set;}
            	    double DisplayRange { get; set;}
            	    double InjectionLevel { get; set;}
            	    [return:MarshalAs(UnmanagedType.BStr)]string Comment { get; set;}
            	    [return:MarshalAs(UnmanagedType.Interface)]IJobInformation JobInformation { get; set;}
            	    DateTime Date { get; set;}
            	    [return:MarshalAs(UnmanagedType.Interface)]IModuleInformation ModuleInformation { get; set;}
            	    [return:MarshalAs(UnmanagedType.Interface)]IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set;}
            	    object MonitoringInformation { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set;}
            	    object MonitoringThresholds { [return:MarshalAs(UnmanagedType.Interface)] get; [param:MarshalAs(UnmanagedType.Interface), In] set;}
            	    [return:MarshalAs(UnmanagedType.Interface)]ISoftwareContext SoftwareContext { get; set;}
            	    double RmsNoise { get; set;}
            	    double SpansLoss { get; set;}
            	    double SpansLength { get; set;}
            	    double TotalOrl { get; set;}
            	    double SamplingPeriod { get; set;}
            	    double[] Samples { [return:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] get; [param: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8), In] set;}
            	    [return:MarshalAs(UnmanagedType.Interface)]IAcquisitionDataCollection AcquisitionDatas { get; set;}
            	    int NumberOfSamples { get;}
            	    double ExpectedInjection { get; set;}
            	    double InjectionCorrection { get; set;}
            	    double CalibratedFrontEndConnectorLoss { get; set;}
            	    double RangeStart { get; set;}
            	    double RangeEnd { get; set;}
            	    double SaturationLevel { get; set;}
                }
    }
}
