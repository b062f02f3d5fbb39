// Stand-in for the OTDR data COM type library's interop (Ralsanex.Otdr.OtdrData.Interop, not in the tree): the
// interfaces through which the 5700 module hands acquisitions and traces to 068. The interface declarations (slot
// order and Guids) are those of 217's ConvertOtdrData, which nests the same type library's interfaces for its own use.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Ralsanex.Otdr;

namespace Ralsanex.Otdr.OtdrData.Interop
{
		[Guid("B4FDBE4D-ED24-4CC2-8C52-E89D3E7D927C")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IFiberCollection
		{
			IFiber this[int Index] { get; }
			object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
			int Count { get; }

			void Add([In] IFiber Fiber);
			void RemoveAt([In] int Index);
			void Clear();
		}

		[Guid("75EE4DB1-CC78-4801-96BD-3DE5EFCDB7CF")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IFiber
		{
			ITraceCollection Traces { get; set; }
			string Type { get; set; }
			string Color { get; set; }
			string Identifier { get; set; }
			string Ribbon { get; set; }
			string Cable { get; set; }
			string CableManufacturer { get; set; }
			EFiberCode FiberCode { get; set; }
			DataOrigin Origin { get;set; }
			string LocationA { get; set; }
			string LocationB { get; set; }

		}

    public enum EFiberCode
    {
        e0,
        eTeraLightTm,
        eAllwaveTM,
        eSmf28eTM,
        eSmf28eCpcTM,
        eFreeLightTM,
        eXeedTM
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, Guid("E95A76D2-E175-4B76-9075-D0BEDE4B467D")]
    public interface ITraceCollection
    {
        ITrace this[int Index] { get; }
        object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        int Count { get; }

        void Add([In] ITrace Trace);
        void RemoveAt([In] int Index);
        void Clear();
        ITrace FindTraceByWavelength([In] double Wavelength);
        ITrace FindMatchingTrace([In] ITrace Trace);
        ITrace FindNearestTrace([In] ITrace Trace);
    }

    [ComImport, Guid("343F4AB8-5558-47F3-AD58-E8937C460C00"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITrace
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

		[Guid("F1EF0EC3-B64F-4295-A469-01ADE31ABC9F")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IModuleInformation
		{
			string ModelName { get; set; }
			string ModelType { get; set; }
			string SerialNumber { get; set; }
			DateTime ManufacturingDate { get; set; }
			EFiberCode FiberCode { get; set; }
		}

		[Guid("645183C2-FC93-4D0F-B868-3F5760AD7208")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IJobInformation
		{
			string Identifier { get; set; }
			string MaintenanceReason { get; set; }
			string UserNameA { get; set; }
			string UserNameB { get; set; }
			string CustomerName { get; set; }
			string CompanyName { get; set; }
		}

		[Guid("FC699B82-5143-4522-9ADB-99A80FE62B6B")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IPhysicalFiberSectionCharacteristicsCollection
		{
			IPhysicalFiberSectionCharacteristics this[int Index] { get; }
			object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
			int Count { get; }

			void Add([In, MarshalAs(UnmanagedType.Interface)] IPhysicalFiberSectionCharacteristics Section);
			void RemoveAt([In] int Index);
			void Clear();
		}

		[Guid("0FA71B62-73ED-40C3-B60D-6AA454F8F2EA")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IPhysicalFiberSectionCharacteristics
		{
			double StartPosition { get; set; }
			double Ior { get; set; }
			double Rbs { get; set; }
			double HelixFactor { get; set; }
			double TypicalFiberAttenuation { get; }
			double MinimumFiberAttenuation { get; }
			double MaximumFiberAttenuation { get; }

			void ChangeFiberAttenuation(double MinimumFiberAttenuation, double MaximumFiberAttenuation, double TypicalFiberAttenuation);
		}

		[Guid("A0C783FC-D463-46B7-A39B-EA2FA56B4965")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IEventCollection
		{
			IEvent this[int Index] { get; }
			object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
			int Count { get; }

			void Add([In, MarshalAs(UnmanagedType.Interface)] IEvent Event);
			void Clear();
			IPhysicalEvent FiberEndEvent { get; }
			IPhysicalEvent LaunchLevelEvent { get; }
			IPhysicalEvent SpanStartEvent { get; }
			IPhysicalEvent SpanEndEvent { get; }
		}

		[Guid("A1A739A4-D8F0-42DC-B280-9BEEA704D44B")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IPhysicalEvent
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
			ISubEventCollection SubEvents { get; set; }
		}

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("F2888E67-55F2-4542-8AFF-F7F0A3132134")]
    public interface ISubEventCollection
    {
		    [return:MarshalAs(UnmanagedType.Interface)]ISubEvent this[int Index] { get;}
		    object _NewEnum { [return:MarshalAs(UnmanagedType.IUnknown)] get;}
		    int Count { get;}
		    void Add([In, MarshalAs(UnmanagedType.Interface)] ISubEvent Event);
		    void RemoveAt([In] int Index);
		    void Clear();
    }

    [ComImport, Guid("AF035462-B598-4EDA-8803-BE95E3595416"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISubEvent
    {
        double Position { get; set; }
        EventType Type { get; set; }
        int Status { get; set; }
        int PositionIndex { get; set; }
        int PeakPositionIndex { get; set; }
        double Loss { get; set; }
        double Reflectance { get; set; }
    }

		[Guid("366D33B8-0D39-41CC-8517-D1252AA0CB24")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IEvent
		{
			double Position { get; set; }
			double Length { get; set; }
			string Comment { get; set; }
		}

    [ComImport, Guid("561DEE7F-F002-432B-B7DC-C52213075F2F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISoftwareContext
    {
        [return:MarshalAs(UnmanagedType.BStr)]string AnalysisVersion { get; set; }
        [return:MarshalAs(UnmanagedType.BStr)]string InstrumentVersion { get; set; }
        [return:MarshalAs(UnmanagedType.BStr)]string AcquisitionVersion { get; set; }
        [return:MarshalAs(UnmanagedType.BStr)]string AcquisitionSoftwareVersion { get; set; }
    }

    [ComImport, Guid("78BBFE33-691A-43F8-8764-F996ED271987"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITrace2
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

		[Guid("82D88582-9B4C-489F-8B78-059C6FD25EFB")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IPhysicalFiberSectionCharacteristics2
		{
			double StartPosition { get; set; }
			double Ior { get; set; }
			double Rbs { get; set; }
			double HelixFactor { get; set; }
			double TypicalFiberAttenuation { get; }
			double MinimumFiberAttenuation { get; }
			double MaximumFiberAttenuation { get; }

			void ChangeFiberAttenuation(double MinimumFiberAttenuation, double MaximumFiberAttenuation, double TypicalFiberAttenuation);
			EFiberCode FiberCode { get; set; }
		}

		[Guid("EFAE5B77-5F25-4B72-977E-8F82C2FC9907")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IModule7000DInformation
		{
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
		}

    [ComImport, Guid("31543233-D18A-4E02-B045-87E315CAC1C8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISinglePulseTrace2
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
        double SamplingPeriod { get; set; }
        double[] Samples { [return:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] get; [param:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8), In] set; }
        [return:MarshalAs(UnmanagedType.Interface)]IAcquisitionDataCollection AcquisitionDatas { get; set; }
        int NumberOfSamples { get; }
        double ExpectedInjection { get; set; }
        double InjectionCorrection { get; set; }
        double CalibratedFrontEndConnectorLoss { get; set; }
        double RangeStart { get; set; }
        double RangeEnd { get; set; }
        double SaturationLevel { get; set; }
        double ScaleFactor { get; set; }
    }

    [ComImport]
    [Guid("42995B74-BD0F-4BF1-AC31-892E005DACCF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAcquisitionDataCollection
    {
        IAcquisitionData this[int Index] { get; }
        object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        int Count { get; }
        void Add([In, MarshalAs(UnmanagedType.Interface)] IAcquisitionData AcquisitionData);
        void RemoveAt(int Index);
        void Clear();
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcquisitionData FindAcquisitionData(int Mode);
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("BB34A9CA-EA71-4e7a-B5D1-72B4FA0B082A")]
    public interface IAcquisitionData
    {
        EGainMode GainMode { get; set; }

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
    }

    [ComImport]
    [Guid("BB1195D7-7AD4-44B7-AA91-AD5C254A067D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAdcPatch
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

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("1E6DBDC6-65C7-462A-8FA9-0DF37DD55A5E")]
public interface IAcquisitionData3
{
  EGainMode GainMode { get; set; }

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

		[Guid("1159F841-464F-4D02-9172-67F25A467774")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsDual)]
		public interface IMinimumRecoveryTimeCollection
		{
			[DispId(0)] IMinimumRecoveryTime this[int Index] { get; }
			[DispId(-4)] System.Collections.IEnumerator GetEnumerator();
			[DispId(1)] int Count { [DispId(1)] get; }

			[DispId(2)] void Add([In, MarshalAs(UnmanagedType.Interface)]IMinimumRecoveryTime NewItem);
			[DispId(3)] void RemoveAt(int Index);
			[DispId(4)] void Clear();
		}

		[Guid("9D49A8CF-328A-48BB-9061-A25AF9206D8A")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsDual)]
		public interface IMinimumRecoveryTime 
		{
			[DispId(1610743808)]double PeakToRbs { get; set; }
			[DispId(1610743810)]double MinimumRecoveryTime { get; set; }
		}

		[Guid("1CDEC6FE-E271-4B1F-A890-37834B154D4E")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IFiberSection
		{
			double Position { get; set; }
			double Length { get; set; }
			string Comment { get; set; }
			int CursorA { get; set; }
			int CursorB { get; set; }
			double Loss { get; set; }
			double Attenuation { get; }
		}

    [ComImport, Guid("8480B408-865C-4E09-895B-16EC1BC63369"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISubEvent2
    {
        double Position { get; set; }
        EventType Type { get; set; }
        int Status { get; set; }
        int PositionIndex { get; set; }
        int PeakPositionIndex { get; set; }
        double Loss { get; set; }
        double Reflectance { get; set; }
        double PeakPositionIndexPosition { get; set; }
    }

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("03DAED11-1FF8-48E1-A215-CCBA1242B2D2")]
public interface IAcquisitionData4
{
  EGainMode GainMode { get; set; }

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

    [ComImport, Guid("A1D7F384-3D3A-40D6-9890-35D7724D6398"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITailingCorrection
    {
        [DispId(1610743808)] double SlopeCorrection { get; set; }
        [DispId(1610743810)] double OrdinateCorrection { get; set; }
        [DispId(1610743812)] double OffsetCorrection { get; set; }
    }

    [ComImport]
    [Guid("2D42A150-F3F3-421D-A854-9B9CCEEE7FD1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAcquisitionSettings
    {
        double Wavelength { get; set; }
        double Range { get; set; }
        double Pulse { get; set; }
        int Duration { get; set; }
        int Offset { get; set; }
        bool RealTime { get; set; }
        bool HighResolution { get; set; }
    }

    [ComImport, Guid("31546933-694D-43F4-AFAB-755D80EEE09E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITrace4
    {
        IEventCollection EventTable { get; set; }
        double DisplayRange { get; set; }
        double InjectionLevel { get; set; }
        string Comment { get; set; }
        IJobInformation JobInformation { get; set; }
        DateTime Date { get; set; }
        IModuleInformation ModuleInformation { get; set; }
        IPhysicalFiberSectionCharacteristicsCollection PhysicalFiberCharacteristics { get; set; }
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

		[Guid("0C9B7EB3-3B59-4AEF-BCFF-C1EDFD4411CB")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IPhysicalEvent2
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
			ISubEventCollection SubEvents { get; set; }
			double SubCursorAPosition { get; set; }
			double CursorAPosition { get; set; }
			double CursorBPosition { get; set; }
			double SubCursorBPosition { get; set; }
		}

    [ComImport, Guid("CF9B2FAB-FEC4-4417-AFE4-1E07924BB171"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITrace3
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

		[Guid("71DC7DA8-B721-46C2-A101-8FAB5BFB0478")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IFiberSection2
		{
			double Position { get; set; }
			double Length { get; set; }
			string Comment { get; set; }
			int CursorA { get; set; }
			int CursorB { get; set; }
			double Loss { get; set; }
			double Attenuation { get; }
			double CursorAPosition { get; set; }
			double CursorBPosition { get; set; }
		}

    [ComImport, Guid("C755075A-4957-44BD-80BC-33F75AF38ED4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISinglePulseTrace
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

    [ComImport]
    [Guid("B03F1732-ADAD-491A-9120-AAC9C8793297")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAdcPatch2
    {
        [DispId(0x60020000)]
        double AdcPipelinePatchDurationToApply { get; set; }
        [DispId(0x60020002)]
        double AdcPipelinePatchFilterBandwidth { get; set; }
        [DispId(0x60020004)]
        int AdcPipelinePatchTriggerLevel { get; set; }
        [DispId(0x60020006)]
        string AdcModel { get; set; }
        [DispId(0x60030000)]
        double RelativeGlitchAmplitude { get; set; }
        [DispId(0x60030002)]
        double HighSnrMaximumTraceDistortion { get; set; }
    }

    [ComImport, Guid("E3D44796-0C92-46C3-A4BB-BF46139D9AA4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITemplateInformation
    {
        [return:MarshalAs(UnmanagedType.BStr)]string TemplateComment { get; set; }
        bool UsedAsReference { get; set; }
        [return:MarshalAs(UnmanagedType.BStr)]string ReferenceFileName { get; set; }
        bool RemovedUnmatchedEvents { get; set; }
        bool TemplateSuccess { get; set; }
    }

		[Guid("D7A6C344-FE0C-4456-85C8-5DECAC3760E0")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IModule7000DInformation2
		{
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

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("D71E5776-85EF-4701-B65F-56843426FAC7")]
public interface IAcquisitionData2
{
  EGainMode GainMode { get; set; }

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

		[Guid("D6F56E78-457C-4AB7-ABEF-80431B04C8D0")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IOtdrData
		{
			IFiberCollection Fibers { get; set; }
			IBidirectionalFiberCollection BidirectionalFibers { get; set; }
			int Version { get; }
			string SaveSoftwareVersion { get; set; }
		}

    [ComImport]
    [Guid("88652538-ED5A-4644-9B33-F9AF340482EE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBidirectionalFiberCollection
    {
        IBidirectionalFiber this[int Index] { get; }
        object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        int Count { get; }
        void Add([In] IBidirectionalFiber BidirectionalFiber);
        void RemoveAt([In] int Index);
        void Clear();
    }

    [ComImport]
    [Guid("5AE8E6BF-0570-4CE1-A672-5E1C73F466F1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBidirectionalFiber
    {
        IBidirectionalTraceCollection BidirectionalTraces { get; set; }
        IFiber FiberAB { get; set; }
        IFiber FiberBA { get; set; }
    }

    [ComImport]
    [Guid("23E02E03-C21D-455D-B60E-C6DC6D33F860")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBidirectionalTraceCollection
    {
        IBidirectionalTrace this[int Index] { get; }
        object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        int Count { get; }
        void Add([In] IBidirectionalTrace BidirectionalTrace);
        void RemoveAt(int Index);
        void Clear();
    }

    [ComImport]
    [Guid("BA892DC2-CFE7-4888-B7F6-470821B4F05F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBidirectionalTrace
    {
        ITrace TraceAB { get; set; }
        ITrace TraceBA { get; set; }
        IBidirectionalEventCollection EventTable { get; set; }
        double Tolerance { get; set; }
        DateTime Date { get; set; }
    }

    [ComImport]
    [Guid("2F860E99-4B70-4EF3-9497-6ECBC61F3FEC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBidirectionalEventCollection
    {
        IBidirectionalEvent this[int Index] { get; }
        object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        int Count { get; }
        void Add([In] IBidirectionalEvent Event);
        void Clear();
    }

    [ComImport]
    [Guid("A44C435D-CC92-4370-A083-F578146283AB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBidirectionalEvent
    {
        IEvent EventAB { get; set; }
        IEvent EventBA { get; set; }
        double MeanPosition { get; [param: In] set; }
        double MeanLength { get; [param: In] set; }
        string Comment { get; set; }
    }

    [ComImport]
    [Guid("E2D500B9-CA77-496B-8A51-87337A1C57C5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBinaryBlock
    {
        byte[] BinaryBlock { [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] get; [param: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] [param: In] set; }
    }

		[Guid("7813C631-45FF-46CE-9B57-DFE0B92C46EB")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IModule7000Information
		{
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

		[Guid("B21C6A39-C636-46EC-ABFE-2C5AC64DC818")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IEventState
		{
			bool EventChanged { get; set; }
		}

    [ComImport, Guid("286CFD18-097D-4B84-AA34-12FCCF19F693"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRawSamples
    {
		    ushort[] RawSamples { [return:MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI2)] get; [param: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI2), In] set;}
    }

		[Guid("5E3BA531-FBCE-44E5-B0A0-DE94BD32626E")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IEventDetectionThresholds
		{
		    double SpliceLoss { get; set; }
			double Reflectance { get; set; }
			double EndOfFiber { get; set; }
			double EndOfFiberWDM { get; set; }
		}

}
