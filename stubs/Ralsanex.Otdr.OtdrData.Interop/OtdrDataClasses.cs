// Stand-in for the OTDR data COM type library's interop (see OtdrDataInterop.cs): the classes 068 creates, their
// coclass interfaces and the gain mode enum.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Otdr.OtdrData.Interop
{
    /// <summary>The values 0 to 2 are shared with the server.</summary>
    public enum EGainMode
    {
        LowGain,
        NormalGain,
        HighGain
    }

    [ComImport, Guid("9C5AE1A3-2D57-4E0B-A7A1-0D7A00000001"), CoClass(typeof(MinimumRecoveryTimeClass))]
    public interface MinimumRecoveryTime : IMinimumRecoveryTime
    {
    }

    [ComImport, Guid("9C5AE1A3-2D57-4E0B-A7A1-0D7A00000002"), CoClass(typeof(MinimumRecoveryTimeCollectionClass))]
    public interface MinimumRecoveryTimeCollection : IMinimumRecoveryTimeCollection
    {
    }

    [ComImport, Guid("9C5AE1A3-2D57-4E0B-A7A1-0D7A00000003"), CoClass(typeof(TailingCorrectionClass))]
    public interface TailingCorrection : ITailingCorrection
    {
    }

    [ComImport, Guid("E10DA99A-4EC4-4CFD-AC71-A9C2F7EE6EEC"), ClassInterface(ClassInterfaceType.None)]
    public class AdcPatchClass : IAdcPatch
    {
        public virtual extern double AdcPipelinePatchDurationToApply { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double AdcPipelinePatchFilterBandwidth { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern int AdcPipelinePatchTriggerLevel { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern string AdcModel { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    [ComImport, Guid("D46C0309-6A48-4D76-B1F4-25A9B14E1234"), ClassInterface(ClassInterfaceType.None)]
    public class AcquisitionDataClass : IAcquisitionData
    {
        public virtual extern EGainMode GainMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern float[] SummedOffsetSamples { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern float[] SummedSamples { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double RangeStart { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double RangeEnd { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double BaseClockPeriod { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double NominalPulseWidth { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double CalibratedPulseWidth { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double PulseRiseTime { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double PulseFallTime { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double Bandwidth { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double TypicalApdGain { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double TypicalAnalogGain { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double NominalWavelength { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double ExactWavelength { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double InternalModuleReflection { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern int NumberOfAverages { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern int BaseSumBits { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double NormalizationExponent { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double NormalizationGainAppliedForStitch { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double TimeToOutputConnector { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double UsedPortionStart { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double UsedPortionEnd { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double UnfilteredRawDataRmsNoise { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double HighBandwidthFilteredRawDataRmsNoise { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double LowBandwidthFilteredRawDataRmsNoise { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double FresnelCorrection { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double SaturationLevelLinear { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double PulseSamplingDelay { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern int NumberOfPhases { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern int NumberOfAddedSamplesDecimation { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double HighBandwidthFilter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double LowBandwidthFilter { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double FilterTransitionPosition { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double StitchComputationStart { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double StitchComputationEnd { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double ExpectedInjectionLinear { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double SpeckleNoiseFor10nsPulse { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double DeltaT { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern double NormalizationFactor { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern double SaturationLevel { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern double ExpectedInjection { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern double RepetitionPeriod { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern int ExcludedOffsetZoneStart { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern int ExcludedOffsetZoneEnd { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double HighBandwidthFilteredRmsNoise { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern double LowBandwidthFilteredRmsNoise { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern double UnfilteredRmsNoise { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern double TimeFromLaserToOutputConnector { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double AnalysisDynamicRange { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double TransitionLevelForRecoveryCheck { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern IAdcPatch AdcPatch { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    [ComImport, Guid("E7C49FF1-F919-4CD6-A497-3056959FCE8F"), ClassInterface(ClassInterfaceType.None)]
    public class MinimumRecoveryTimeClass : MinimumRecoveryTime, IMinimumRecoveryTime
    {
        public virtual extern double PeakToRbs { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double MinimumRecoveryTime { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    [ComImport, Guid("7B53F2C8-9EF4-40F2-B894-3DFCB8FFF759"), ClassInterface(ClassInterfaceType.None)]
    public class MinimumRecoveryTimeCollectionClass : MinimumRecoveryTimeCollection, IMinimumRecoveryTimeCollection
    {
        public virtual extern IMinimumRecoveryTime this[int Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)]IMinimumRecoveryTime NewItem);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAt(int Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }

    [ComImport, Guid("3DDAAFF8-41B1-4B59-BFB6-66A4ECB28B1F"), ClassInterface(ClassInterfaceType.None)]
    public class TailingCorrectionClass : TailingCorrection, ITailingCorrection
    {
        public virtual extern double SlopeCorrection { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double OrdinateCorrection { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern double OffsetCorrection { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

}
