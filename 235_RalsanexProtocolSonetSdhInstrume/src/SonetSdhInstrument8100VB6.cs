/*
 * Wraps parts of a COM instrument interface for .NET callers. String constants name the protocol
 * members, list classes copy 1-based COM collections into 0-based arrays, and wrapper classes
 * forward calls to a held COM object. The list copy constructors read every element from the COM
 * list and then release that list's runtime callable wrapper until its count reaches zero, so a
 * COM list passed in must not be used afterwards. ModuleInventory and MultiplexSectionInjection
 * pass notifications to the base class with empty event-args types whose interface members all
 * throw NotSupportedException. The shim turns a handler into a delegate that, when the handler's
 * target is an ISynchronizeInvoke needing it, is queued onto that target's thread instead of being
 * called directly.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Kernos.Instrument.InstrumentDef.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>	Ids of protocol members.	</summary>
	public class MemberIds
	{
		/// <summary>
		/// Each constant is a member id compared by its string value. Most values match the field
		/// name, but a few differ in case or text, such as ErrorCbit holding "ErrorCBit" and
		/// ErrorFcs holding "ErrorPFcs", so look up by the constant and not by a typed string.
		/// </summary>
		public const string AlarmAis = "AlarmAis"; ///< Alarm Indication Signal
		public const string AlarmErdiPcd = "AlarmErdiPcd"; ///< E-RDIp-CD
		public const string AlarmErdiPpd = "AlarmErdiPpd"; ///< E-RDIp-PD
		public const string AlarmErdiPsd = "AlarmErdiPsd"; ///< E-RDIp-SD
		public const string AlarmErdiVcd = "AlarmErdiVcd"; ///< E-RDIv-CD
		public const string AlarmErdiVpd = "AlarmErdiVpd"; ///< E-RDIv-PD
		public const string AlarmErdiVsd = "AlarmErdiVsd"; ///< E-RDIv-SD
		public const string AlarmFrequency = "AlarmFrequency";
		public const string AlarmIdle = "AlarmIdle";
		public const string AlarmLfd = "AlarmLfd";
		public const string AlarmLoc = "AlarmLoc";
		public const string AlarmLof = "AlarmLof"; ///< Loss of Frame
		public const string AlarmLop = "AlarmLop"; ///< Loss of Pointer
		public const string AlarmLos = "AlarmLos"; ///< Loss of Signal
		public const string AlarmLosCrcMframe = "AlarmLosCrcMframe";
		public const string AlarmLosMframe = "AlarmLosMframe";
		public const string AlarmLss = "AlarmLss";	///< Loss of Sequence Synchronization
		public const string AlarmOof = "AlarmOof";	///< Out of Frame
		public const string AlarmPathSummary = "AlarmPathSummary"; ///< Summary of all possible path alarms.
		public const string AlarmPdi = "AlarmPdi"; ///< Payload Defect Indication
		public const string AlarmPlm = "AlarmPlm"; ///< Payload Label Mismatch
		public const string AlarmRai = "AlarmRai"; ///< Remote Alarm Indication
		public const string AlarmRaiMframe = "AlarmRaiMframe"; ///< Remote Alarm Indication (Multi Frame)
		public const string AlarmRdi = "AlarmRdi"; ///< Remote Defect Indication
		public const string AlarmRfi = "AlarmRfi";	///< Remote Frame Indication
		public const string AlarmSef = "AlarmSef";	///< Severely Errored Frame
		public const string AlarmTim = "AlarmTim"; ///< Trace Identifier Mismatch
		public const string AlarmTs16Ais = "AlarmTs16Ais"; ///< Time Slot 16 Alarm Indication Signal
		public const string AlarmUneq = "AlarmUneq"; ///< Unequipped
		public const string ErrorB1 = "ErrorB1";
		public const string ErrorB2 = "ErrorB2";
		public const string ErrorB3 = "ErrorB3";
		public const string ErrorBip2 = "ErrorBip2";
		public const string ErrorBitError = "ErrorBitError";
		public const string ErrorBpv = "ErrorBpv";
		/// <summary>
		/// The value has a capital B, unlike the field name, so a hand-typed "ErrorCbit" will not
		/// match.
		/// </summary>
		public const string ErrorCbit = "ErrorCBit"; ///< CBit error
		public const string ErrorCrc4 = "ErrorCrc4";
		public const string ErrorCrc6 = "ErrorCrc6";
		public const string ErrorCv = "ErrorCv";
		/// <summary>
		/// The value has a capital E, unlike the field name.
		/// </summary>
		public const string ErrorEbit = "ErrorEBit";
		public const string ErrorExz = "ErrorExz";
		public const string ErrorFas = "ErrorFas";
		/// <summary>
		/// The value has a capital F, unlike the field name.
		/// </summary>
		public const string ErrorFbit = "ErrorFBit";
		/// <summary>
		/// The value is "ErrorPFcs", not "ErrorFcs"; code matching on the string must use this
		/// value.
		/// </summary>
		public const string ErrorFcs = "ErrorPFcs";
		public const string ErrorFebe = "ErrorFebe";
		/// <summary>
		/// The value has a capital P, unlike the field name.
		/// </summary>
		public const string ErrorPbit = "ErrorPBit";
		public const string ErrorRei = "ErrorRei";
		public const string AlarmType = "AlarmType";
		public const string ManualErrorType = "ManualErrorType";
		public const string AutomatedErrorType = "AutomatedErrorType";
		public const string AlarmGenerationStatus = "AlarmGenerationStatus";
		public const string AmountOfManualErrors = "AmountOfManualErrors";
		public const string SendManualError = "SendManualError";
		public const string AutomatedErrorRate = "AutomatedErrorRate";
		public const string AutomatedErrorGenerationStatus = "AutomatedErrorGenerationStatus";
		public const string AutomatedErrorContinuousModeStatus = "AutomatedErrorContinuousModeStatus";
		public const string InputStatus = "InputStatus";
		public const string LaserStatus = "LaserStatus";
		public const string LaserWavelength = "LaserWavelength";
		public const string OutputStatus = "OutputStatus";
		public const string PowerLevel = "PowerLevel";
		public const string NominalFrequency = "NominalFrequency";
		public const string Frequency = "Frequency";
		public const string FrequencyOffset = "FrequencyOffset";
		public const string FrequencyPositiveOffset = "FrequencyPositiveOffset";
		public const string FrequencyNegativeOffset = "FrequencyNegativeOffset";
		public const string Amplitude = "Amplitude";
		public const string CurrentUserPatternIndex = "CurrentUserPatternIndex";
		public const string InvertedPatternStatus = "InvertedPatternStatus";
		public const string Pattern = "Pattern";
		public const string ReceiveLiveStatus = "ReceiveLiveStatus";
		public const string TimMonitoringStatus = "TimMonitoringStatus";
		public const string PlmMonitoringStatus = "PlmMonitoringStatus";
		public const string PathSignalLabel = "PathSignalLabel";
		public const string Trace = "Trace";
		public const string Trace16 = "Trace16";
		public const string Trace64 = "Trace64";
		public const string TraceFormat = "TraceFormat";
		public const string ExpectedTrace = "ExpectedTrace";
		public const string ExpectedTrace16 = "ExpectedTrace16";
		public const string ExpectedTrace64 = "ExpectedTrace64";
		public const string ExpectedTraceFormat = "ExpectedTraceFormat";
		public const string TraceStatus = "TraceStatus";
		public const string TraceValidnessStatus = "TraceValidnessStatus";
		public const string ApsArchitecture = "ApsArchitecture";
		public const string ApsChannel = "ApsChannel";
		public const string ApsOperationMode = "ApsOperationMode";
		public const string ApsProtectedChannel = "ApsProtectedChannel";
		public const string ApsRequest = "ApsRequest";
		public const string SynchStatusMessage = "SynchStatusMessage";
		public const string ApsSwitchingMode = "ApsSwitchingMode";
		public const string SsBits = "SsBits";
		public const string ApsDestinationNodeId = "ApsDestinationNodeId";
		public const string ApsSourceNodeId = "ApsSourceNodeId";
		public const string ApsBridgeRequest = "ApsBridgeRequest";
		public const string OhByteA1 = "OhByteA1";
		public const string OhByteJ0Z0 = "OhByteJ0Z0";
		public const string OhByteA2 = "OhByteA2";
		public const string OhByteB1 = "OhByteB1";
		public const string OhByteD1 = "OhByteD1";
		public const string OhByteD2 = "OhByteD2";
		public const string OhByteD3 = "OhByteD3";
		public const string OhByteE1 = "OhByteE1";
		public const string OhByteF1 = "OhByteF1";
		public const string OhByteB2 = "OhByteB2";
		public const string OhByteD10 = "OhByteD10";
		public const string OhByteD11 = "OhByteD11";
		public const string OhByteD12 = "OhByteD12";
		public const string OhByteD4 = "OhByteD4";
		public const string OhByteD5 = "OhByteD5";
		public const string OhByteD6 = "OhByteD6";
		public const string OhByteD7 = "OhByteD7";
		public const string OhByteD8 = "OhByteD8";
		public const string OhByteD9 = "OhByteD9";
		public const string OhByteE2 = "OhByteE2";
		public const string OhByteH1 = "OhByteH1";
		public const string OhByteH2 = "OhByteH2";
		public const string OhByteH3 = "OhByteH3";
		public const string OhByteK1 = "OhByteK1";
		public const string OhByteK2 = "OhByteK2";
		public const string OhByteZ1S1 = "OhByteZ1S1";
		public const string OhByteZ2M0M1 = "OhByteZ2M0M1";
		public const string OhByteB3 = "OhByteB3";
		public const string OhByteC2 = "OhByteC2";
		public const string OhByteF2 = "OhByteF2";
		public const string OhByteG1 = "OhByteG1";
		public const string OhByteH4 = "OhByteH4";
		public const string OhByteJ1 = "OhByteJ1";
		public const string OhByteZ3F3 = "OhByteZ3F3";
		public const string OhByteZ4K3 = "OhByteZ4K3";
		public const string OhByteZ5N1 = "OhByteZ5N1";
		public const string OhByteJ2 = "OhByteJ2";
		public const string OhByteV5 = "OhByteV5";
		public const string OhByteZ6N2 = "OhByteZ6N2";
		public const string OhByteZ7Z4 = "OhByteZ7Z4";
		public const string ClockMode = "ClockMode";
		public const string Framing = "Framing";
		public const string InterfaceType = "InterfaceType";
		public const string Lbo = "Lbo";
		public const string LineCoding = "LineCoding";
		public const string TerminationMode = "TerminationMode";
		public const string BackplaneDropStatus = "BackplaneDropStatus";
		public const string SendPointerIncrement = "SendPointerIncrement";
		public const string SendPointerDecrement = "SendPointerDecrement";
		public const string SendNewPointerValue = "SendNewPointerValue";
		public const string PointerIncrementCountValue = "PointerIncrementCountValue";
		public const string PointerDecrementCountValue = "PointerDecrementCountValue";
		public const string NewPointerValue = "NewPointerValue";
		public const string NewDataFlagStatus = "NewDataFlagStatus";
		public const string CurrentPointerValue = "CurrentPointerValue";
		public const string CumulativePointerOffset = "CumulativePointerOffset";
		public const string PointerIncrementCount = "PointerIncrementCount";
		public const string PointerIncrementSeconds = "PointerIncrementSeconds";
		public const string PointerDecrementCount = "PointerDecrementCount";
		public const string PointerDecrementSeconds = "PointerDecrementSeconds";
		public const string NewDataFlagCount = "NewDataFlagCount";
		public const string NewDataFlagSeconds = "NewDataFlagSeconds";
		public const string NormalNewDataFlagCount = "NormalNewDataFlagCount";
		public const string NormalNewDataFlagSeconds = "NormalNewDataFlagSeconds";
		public const string SpareBitsSi0 = "SpareBitsSi0"; ///< S1 Bit 8 international or spare
		public const string SpareBitsSi1 = "SpareBitsSi1"; ///< S1 Bit 7 international or spare
		public const string SpareBitsSa4 = "SpareBitsSa4";
		public const string SpareBitsSa5 = "SpareBitsSa5";
		public const string SpareBitsSa6 = "SpareBitsSa6";
		public const string SpareBitsSa7 = "SpareBitsSa7";
		public const string SpareBitsSa8 = "SpareBitsSa8";
		public const string SpareBitsTs16 = "SpareBitsTs16"; ///< Time slot 16.
		public const string SpareBitG742 = "SpareBitG742";
		public const string SpareBitG751 = "SpareBitG751";
		public const string SignalRate = "SignalRate";
		public const string SignalInterface = "SignalInterface";
		public const string AlarmLinkLoss = "AlarmLinkLoss"; ///< Link Loss
		public const string CounterDiscardedFrames = "CounterDiscardedFrames";
		public const string InternalPacketSize = "InternalPacketSize";
		public const string CounterDiscardedPacket = "CounterDiscardedPacket";
		public const string ExtensionMode = "ExtensionMode";
		public const string CdfUpi = "CdfUpi";
		public const string Delta = "Delta";
		public const string ErrorCHecCorrectable = "ErrorCHecCorrectable"; ///< Core Hec Correctable.
		public const string ErrorCHecUncorrectable = "ErrorCHecUncorrectable"; ///< Core Hec Uncorrectable.
		public const string BandwidthUsage = "BandwidthUsage";
		public const string MappingEfficiency = "MappingEfficiency";
		public const string CounterIdleFrame = "CounterIdleFrame";
		public const string CounterReservedPtiFrame = "CounterReservedPtiFrame";
		public const string CounterTotalByte = "CounterTotalByte";
		public const string CounterTotalFrame = "CounterTotalFrame";
		public const string CounterDiscardedFrame = "CounterDiscardedFrame"; /// Frame discard due to uncorrectable THec error.
		public const string CounterInvalidFrame = "CounterInvalidFrame";
		public const string CounterCidMismatch = "CounterCidMismatch"; ///< Channel identification mismatch
		public const string CounterUpiMismatch = "CounterUpiMismatch"; ///< User payload identifier mismatch
		public const string CounterExiMismatch = "CounterExiMismatch"; ///< Extension header identifier mismatch.
		public const string CounterClientDataByte = "CounterClientDataByte";
		public const string CounterClientMgtByte = "CounterClientMgtByte";
		public const string CounterClientDataFrame = "CounterClientDataFrame";
		public const string CounterClientMgtFrame = "CounterClientMgtFrame";
		public const string CounterDataByte = "CounterDataByte";
		public const string CounterReservedControlFrame = "CounterReservedControlFrame";
		public const string OhCHec = "OhCHec";
		public const string OhCid = "OhCid"; ///< Channel identifier
		public const string OhEHec = "OhEHec";
		public const string OhExi = "OhExi"; ///< Extension header identifier
		public const string OhPfi = "OhPfi"; ///< Payload frame identifier
		public const string OhPli = "OhPli"; ///< Payload length indicator
		public const string OhPti = "OhPti"; ///< Payload type identifier
		public const string OhSpare = "OhSpare";
		public const string OhTHec = "OhTHec";
		public const string OhUpi = "OhUpi"; ///< User payload identifier
		public const string ClientDataPfiGenerationStatus = "ClientDataPfiGenerationStatus";
		public const string ClientMgtPfiGenerationStatus = "ClientMgtPfiGenerationStatus";
		public const string AlarmReservedCmf = "AlarmReservedCmf";
		public const string AlarmLocs = "AlarmLocs";
		public const string Cid = "Cid"; ///< Channel identifier
		public const string ErrorEHecCorrectable = "ErrorEHecCorrectable"; ///< Extension header Hec correctable.
		public const string ErrorEHecUncorrectable = "ErrorEHecUncorrectable"; ///< Extension header Hec uncorrectable.
		public const string ErrorTHecCorrectable = "ErrorTHecCorrectable"; ///< Type header Hec correctable.
		public const string ErrorTHecUncorrectable = "ErrorTHecUncorrectable"; ///< Type header Hec uncorrectable.
		public const string CounterReservedPtiByte = "CounterReservedPtiByte";
		public const string CounterPfiMismatch = "CounterPfiMismatch";
		public const string ManualErrorGenerationStatus = "ManualErrorGenerationStatus";
		public const string ClientManagementFrameUpiValue = "ClientManagementFrameUpiValue";
		public const string ClientManagementFrameStatus = "ClientManagementFrameStatus";
		public const string ClientManagementFrameInterval = "ClientManagementFrameInterval";
		public const string ClientManagementFrameUserDefinedUpiValue = "ClientManagementFrameUserDefinedUpiValue";
		public const string ExpectedSequenceIndicator = "ExpectedSequenceIndicator";
		public const string AutomaticDiffDelayReferenceMemberStatus = "AutomaticDiffDelayReferenceMemberStatus";
		public const string AlarmLoa = "AlarmLoa";
		public const string AlarmLom = "AlarmLom";
		public const string AlarmOom1 = "AlarmOom1";
		public const string AlarmOom2 = "AlarmOom2";
		public const string AlarmSqm = "AlarmSqm";
		public const string DifferentialDelay = "DifferentialDelay";
		public const string AcceptedSequenceIndicator = "AcceptedSequenceIndicator";
		public const string SequenceIndicator = "SequenceIndicator";
		public const string AlarmLomSummary = "AlarmLomSummary";
		public const string AlarmOom1Summary = "AlarmOom1Summary";
		public const string AlarmOom2Summary = "AlarmOom2Summary";
		public const string AlarmSqmSummary = "AlarmSqmSummary";
		public const string MaximumDifferentialDelay = "MaximumDifferentialDelay";
		public const string FastestDifferentialDelayMember = "FastestDifferentialDelayMember";
		public const string SlowestDifferentialDelayMember = "SlowestDifferentialDelayMember";
		public const string DiffDelayReferenceMember = "DiffDelayReferenceMember";
		public const string TypeAndSize = "TypeAndSize";
		public const string LcasStatus = "LcasStatus";
		public const string RenumberExpectedSequenceIndicators = "RenumberExpectedSequenceIndicators";
		public const string AutoDetectDiffDelayReferenceMemberStatus = "AutoDetectDiffDelayReferenceMemberStatus";
		public const string ManualDiffDelayReferenceMember = "ManualDiffDelayReferenceMember";
		public const string LoaThreshold = "LoaThreshold";
		public const string ApplyNewSequenceIndicators = "ApplyNewSequenceIndicators";
		public const string ApplyNewExpectedSequenceIndicators = "ApplyNewExpectedSequenceIndicators";
		public const string SynchronizeExpectedWithAcceptedSequenceIndicators = "SynchronizeExpectedWithAcceptedSequenceIndicators";
		public const string RenumberSequenceIndicators = "RenumberSequenceIndicators";
		public const string Mount = "Mount";
		public const string TestMode = "TestMode";
		public const string TestName = "TestName";
		public const string TestDescription = "TestDescription";
		public const string Sts1StuffColumnsStatus = "Sts1StuffColumnsStatus";
		public const string PdhBackground = "PdhBackground";
		public const string SdhLopBackground = "SdhLopBackground";
		public const string SdhHopBackground = "SdhHopBackground";
		public const string Ec = "Ec"; ///< Error Count (number of B1, B2, B3)
		public const string Es = "Es"; ///< Errored Seconds
		public const string Ses = "Ses"; ///< Severely Errored Seconds
		public const string Efs = "Efs"; ///< Errored Fram Seconds
		public const string As = "As"; ///< Available Seconds
		public const string Uas = "Uas"; ///< Unavailable Seconds
		public const string Esr = "Esr"; ///< Errored Seconds Ratio
		public const string Sesr = "Sesr"; ///< Severely Errored Seconds Ratio
		public const string Bbe = "Bbe"; ///< Background Block Errors
		public const string Bber = "Bber"; ///< Background Block Error Ratio
		public const string Sep = "Sep"; ///< Severely Errrored Period
		public const string Sepi = "Sepi"; ///< Severely Errrored Period Intensity
		public const string Dm = "Dm"; ///< Degraded Minutes
		public const string Key = "Key"; ///< Key
		public const string PhysicalLos = "PhysicalLos";
		public const string PhysicalErrors = "PhysicalErrors";
		public const string PatternBer = "PatternBer";
		public const string PatternLss = "PatternLss"; ///< Pattern LSS
		public const string SectionRs = "SectionRs";
		public const string LineMs = "LineMs"; ///< STS-N/CHAN-N Line Summary
		public const string Hop = "Hop"; ///< STS-N/CHAN-N HOP (STS) or HO Path (ASYNC STS-1)
		public const string Lop = "Lop"; ///< PDH STS-1/STS-3c/STM-0/STM-1/HO/LO VCn/TUG-N LOP
		public const string Vcat = "Vcat"; ///< Contiguously Concatenated VCAT
		public const string Gfp = "Gfp";
		public const string Ds1 = "Ds1";
		public const string Ds3 = "Ds3";
		public const string E1 = "E1"; ///< Add/Drop E1
		public const string E2 = "E2";
		public const string E3 = "E3";
		public const string E4 = "E4";
		public const string Tcm = "Tcm";
		public const string Laps = "Laps";
		public const string Otu = "Otu";
		public const string Odu = "Odu";
		public const string Opu = "Opu";
		public const string GlobalAlarm = "GlobalAlarm";
		public const string SdtAlarm = "SdtAlarm";
		public const string LogFullAlarm = "LogFullAlarm";
		public const string LinkLoss = "LinkLoss";
		public const string MeasurementStatus = "MeasurementStatus";
		public const string TestPeriod = "TestPeriod";
		public const string NoDefectTime = "NoDefectTime";
		public const string Layer = "Layer";
		public const string Trigger = "Trigger";
		public const string ServiceDisruption = "ServiceDisruption";
		public const string ShortestTime = "ShortestTime";
		public const string LongestTime = "LongestTime";
		public const string LastTime = "LastTime";
		public const string AverageTime = "AverageTime";
		public const string TotalTime = "TotalTime";
		public const string TotalCount = "TotalCount";
		public const string RunningStatus = "RunningStatus";
		public const string StartTime = "StartTime";
		public const string DeviceName = "DeviceName";
		public const string DeviceType = "DeviceType";
	}

	/// <summary>	Implementation of list.	</summary>
	[Serializable]
	public class StringList: ICloneable, IEnumerable
	{ 
 		/// <summary>
 		/// Creates a list of count null entries, which are filled afterwards through SetValue. Only
 		/// derived classes or code in this assembly can call it. A negative count makes the array
 		/// allocation throw OverflowException.
 		/// </summary>
 		protected internal StringList(				///< number of elements
 			int				count) 
		{
			data = new string[count];	// this may throw exceptions
		}
	
		/// Private
		private StringList(				///< data
			string []		data) 
		{
			// Array.Clone makes a shallow copy, so the new list has its own array but shares the
			// string instances, which is enough because strings are immutable. A null argument
			// throws NullReferenceException here.
			this.data = (string[])data.Clone();	// this may throw exceptions
		}

		/// <summary>
		/// Returns a StringList built through the private array constructor, so changing the
		/// clone's entries cannot change this list. The result is a plain StringList even when
		/// called on a MemberList, because this virtual method is not overridden there.
		/// </summary>
		public virtual Object Clone()
		{
			return new StringList(data);	// this may throw exceptions
		}

		/// <summary>
		/// Enumerates the backing array directly in index order 0..Count-1; entries never set are
		/// yielded as null.
		/// </summary>
		public IEnumerator GetEnumerator() 
		{
			return data.GetEnumerator();	// this may throw exceptions
		}

		public int Count
		{
			get { return data.Length; }
		}

		/// <summary>
		/// Read-only for outside callers. An index outside 0..Count-1 throws
		/// IndexOutOfRangeException from the array.
		/// </summary>
		public string this[				///< index (0..Count-1)
			int				index] 
		{
			get { return data[index]; }
		}

		/// <summary>
		/// The only way to write entries, so callers outside this class hierarchy and assembly can
		/// only read the list.
		/// </summary>
		protected internal void SetValue(	///< index
			int				index,
			string			value) 
		{
			data[index] = value;
		}

		/// <summary>
		/// Readonly fixes the array reference after construction, but its entries stay writable
		/// through SetValue.
		/// </summary>
		private readonly string[] data;
	}

	/// <summary>	Member list.	</summary>
	[Serializable]
	public class MemberList: StringList, ComMemberList
	{ 
  		/// <summary>
  		/// Copies a COM member list into this list and then releases the COM wrapper. A null
  		/// listToCopy throws NullReferenceException when base(listToCopy.Count) is evaluated.
  		/// </summary>
  		public MemberList(			///< list to copy
			IMemberList		listToCopy)
			: base (listToCopy.Count)
		{
			// The COM list is 1-based while the array is 0-based: for a Count of 3, items 1, 2 and
			// 3 go to slots 0, 1 and 2. Count is read from the COM object on each test of the loop
			// condition.
			for (int i = 1; i <= listToCopy.Count; ++i)
			{
				SetValue(i-1, listToCopy[i]);
			}
			// ReleaseComObject returns the remaining reference count of the runtime callable
			// wrapper, so the empty loop repeats until that count is zero. After that the caller's
			// listToCopy can no longer be used, and a later call through it throws
			// InvalidComObjectException; a listToCopy that is not a COM object makes
			// ReleaseComObject throw ArgumentException.
			while (Marshal.ReleaseComObject(listToCopy) != 0)
			{
			}
		}
	}

	/// <summary>	Module Description list.	</summary>
	[Serializable]
	public class ModuleDescriptionList: ICloneable, ComModuleDescriptionList
	{ 
		/// Private
		private ModuleDescriptionList(	///< size
			int				count)
		{
			// Used only by Clone, which fills every slot itself.
			data = new ModuleDescription[count];
		}

 		/// <summary>
 		/// Same 1-based to 0-based copy as MemberList, except that each COM element is cast to
 		/// IModuleDescription and wrapped in a new ModuleDescription. An element that does not
 		/// implement that interface throws InvalidCastException, which leaves the constructor
 		/// before the release loop runs.
 		/// </summary>
 		public ModuleDescriptionList(			///< list to copy
			IModuleDescriptionList	listToCopy)
		{
			data = new ModuleDescription[listToCopy.Count];
			for (int i = 1; i <= listToCopy.Count; ++i)
			{
				data[i-1] = new ModuleDescription((IModuleDescription)listToCopy[i]);
			}
			// Releases the COM list fully once all elements are wrapped; the element objects
			// handed to ModuleDescription are not released by this loop.
			while (Marshal.ReleaseComObject(listToCopy) != 0)
			{
			}
		}

		public int Count
		{
			get { return data.Length; }
		}
	
		/// <summary>
		/// Explicit implementation for callers using the COM interface. It returns the same element
		/// as the typed indexer, typed as object, and is also 0-based, unlike the COM list it was
		/// copied from.
		/// </summary>
		object IModuleDescriptionList.this[			///< index (0..Count-1)
			int				index] 
		{
			get { return data[index]; }
		}

		/// <summary>
		/// Typed access for .NET callers, so no cast is needed.
		/// </summary>
		public ModuleDescription this[			///< index (0..Count-1)
			int				index] 
		{
			get { return data[index]; }
		}

		// **************************************************
		// ICloneable Members
		// **************************************************

		public object Clone()
		{
			// Makes a new array of the same length, then clones each non-null element. The
			// explicit ICloneable cast yields null for a null slot, which takes the else branch
			// and copies that null. A non-null element that does not implement ICloneable throws
			// InvalidCastException.
			ModuleDescriptionList cloned = new ModuleDescriptionList(this.data.Length);
			for (int i = 0; i < this.data.Length; ++i)
			{
				ICloneable local = (ICloneable)this.data[i];
				if (local != null)
				{
					// The clone result is cast back to ModuleDescription, so the element's Clone
					// must return that type or this throws InvalidCastException.
					cloned.data[i] = (ModuleDescription)local.Clone();
				}
				else
				{
					cloned.data[i] = this.data[i];
				}
			}
			return cloned;
		}
		
		// **************************************************
		// IEnumerable Members
		// **************************************************

		public IEnumerator GetEnumerator() 
		{
			// Enumerates the typed array in 0-based order.
			return data.GetEnumerator();
		}
		
		/// <summary>
		/// Clone can fill another instance's array because readonly only fixes the reference, not
		/// the elements.
		/// </summary>
		private readonly ModuleDescription[] data;
	}

	/// <summary>
	/// Wraps the COM module inventory. Each list property returns a fresh managed copy, not a live
	/// view. The whole class carries Recordable(false), like the query members of
	/// MultiplexSectionInjection.
	/// </summary>
	[Recordable(false)]
	public class ModuleInventory: BaseObject, IModuleInventory
	{
		/// <summary>
		/// Used by the list getters; the same object is also handed to BaseObject.
		/// </summary>
		private readonly IModuleInventory comObject;

		/// <summary>
		/// Internal, so only code in this assembly creates instances and supplies the COM object.
		/// </summary>
		internal ModuleInventory(
			IModuleInventory			comObject)
			:base(comObject)
		{
			this.comObject = comObject;
		}

		/// <summary>
		/// The XML describing the update is not passed on. Handlers receive a
		/// ModuleInventoryEventArgs with no data and must read the lists from this object instead,
		/// since every IModuleInventory member of the args throws NotSupportedException.
		/// </summary>
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// Propagate notification
			OnBaseNotifyUpdate(new ModuleInventoryEventArgs());
		}

		#region IModuleInventory Members

		public ComModuleDescriptionList ModuleDescriptionList
		{
			get
			{
				// Each read asks the COM object for its list again and copies it. The copy
				// constructor releases that COM list, so repeated reads each cost COM calls and
				// return separate snapshots; cache the result when iterating.
				return new ModuleDescriptionList((IModuleDescriptionList)comObject.ModuleDescriptionList);
			}
		}

		public ComHardwareOptionList HardwareOptionList
		{
			get
			{
				// Also wraps a newly fetched COM list on every read.
				return new HardwareOptionList((IHardwareOptionList)comObject.HardwareOptionList);
			}
		}

		public ComSoftwarePackageList SoftwarePackageList
		{
			get
			{
				// Also wraps a newly fetched COM list on every read.
				return new SoftwarePackageList((ISoftwarePackageList)comObject.SoftwarePackageList);
			}
		}

		#endregion


	}

	/// <summary>
	/// Carries no data: it lets the event be raised with an IModuleInventory-typed argument, and
	/// its members all throw NotSupportedException. Being Serializable, it can be passed by value
	/// across remoting.
	/// </summary>
	[Serializable]
	public class ModuleInventoryEventArgs: BaseObjectEventArgs, IModuleInventory
	{
		public ModuleInventoryEventArgs()
		{
		}

		#region IModuleInventory Members

		public ComModuleDescriptionList ModuleDescriptionList
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public ComHardwareOptionList HardwareOptionList
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public ComSoftwarePackageList SoftwarePackageList
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		#endregion
	}

	/// <summary>	
	/// Shim class used when remoting events.
	/// </summary>
	public sealed class ModuleInventoryNotifyUpdateEventHandlerShim: MarshalByRefObject
	{
		// **************************************************
		// Public interface
		// **************************************************

		public static ModuleInventoryNotifyUpdateEventHandler CreateEventHandler(
			ModuleInventoryNotifyUpdateEventHandler		target)
		{
			// Wraps the target in a new shim and returns a delegate bound to the shim's
			// OnNotifyUpdate. Because the shim derives from MarshalByRefObject, a remote event
			// source holds a reference to the shim rather than a copy of it.
			ModuleInventoryNotifyUpdateEventHandlerShim res =
				new ModuleInventoryNotifyUpdateEventHandlerShim(target);
			return new ModuleInventoryNotifyUpdateEventHandler(res.OnNotifyUpdate);
		}
		
		/// <summary>
		/// Decides on each call whether the handler can run on the calling thread.
		/// </summary>
		public void OnNotifyUpdate(
			object						sender, 
			ModuleInventoryEventArgs					e)
		{
			// Only handlers whose target object implements ISynchronizeInvoke, such as a Windows
			// Forms control, get thread switching. A static handler has a null Target and is
			// always called directly.
			if (this.notifyUpdate.Target is ISynchronizeInvoke)
			{
				ISynchronizeInvoke invoker = (ISynchronizeInvoke)this.notifyUpdate.Target;
				if (invoker.InvokeRequired)
				{
					// BeginInvoke on the invoker queues the handler onto the invoker's own
					// thread, so the handler runs on the UI thread.
					invoker.BeginInvoke(this.notifyUpdate, new object[] { sender, e });
					// BeginInvoke does not wait, so the event source continues before the handler
					// runs, and an exception from the handler is not seen by the event source.
					return;
				}
			}
			// Runs synchronously on the calling thread, either because no marshaling is needed or
			// because the target cannot marshal; exceptions propagate to the caller.
			this.notifyUpdate.Invoke(sender, e);
		}

		// **************************************************
		// Implementation
		// **************************************************

		private ModuleInventoryNotifyUpdateEventHandlerShim(
			ModuleInventoryNotifyUpdateEventHandler		target)
		{
			// The private constructor adds only this one target. A null target leaves the field
			// null, and OnNotifyUpdate then throws NullReferenceException when reading Target.
			this.notifyUpdate += target;
		}

		private ModuleInventoryNotifyUpdateEventHandler	notifyUpdate;
	}

	/// <summary>
	/// Forwards each member to the COM injection object, wrapping list results in managed list
	/// types. Query members carry Recordable(false), while SetErrorType and the AlarmType property
	/// do not.
	/// </summary>
	public class MultiplexSectionInjection: BaseInjection, IMultiplexSectionInjection
	{
		private readonly IMultiplexSectionInjection comObject;

		internal MultiplexSectionInjection(
			IMultiplexSectionInjection				comObject)
			:base(comObject)
		{
			this.comObject = comObject;
		}

		/// <summary>
		/// Raises the base notification with an empty MultiplexSectionInjectionEventArgs and drops
		/// the update XML.
		/// </summary>
		[Recordable(false)]
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// Propagate notification
			OnBaseNotifyUpdate(new MultiplexSectionInjectionEventArgs());
		}

		#region IMultiplexSectionInjection Members

		/// <summary>
		/// The generation mode argument is passed through unchanged; SetErrorType takes the same
		/// mode argument.
		/// </summary>
		[Recordable(false)]
		public EMultiplexSectionErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
		{
			return comObject.GetErrorType(errorInjectionMode);
		}

		public void SetErrorType(EErrorGenerationMode errorInjectionMode, EMultiplexSectionErrorType errorType)
		{
			comObject.SetErrorType(errorInjectionMode, errorType);
		}

		[Recordable(false)]
		public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
		{
			// Wraps the COM result in a new ErrorTypeList on every call, so each call returns a
			// separate list object.
			return new ErrorTypeList(comObject.GetAvailableErrorTypes(errorInjectionMode));
		}

		[Recordable(false)]
		public ComAlarmTypeList GetAvailableAlarmTypes()
		{
			// Wraps the COM result in a new AlarmTypeList on every call.
			return new AlarmTypeList(comObject.GetAvailableAlarmTypes());
		}

		/// <summary>
		/// Getter and setter go straight to the COM object with no caching, so a read returns the
		/// COM object's current value.
		/// </summary>
		public EMultiplexSectionAlarmType AlarmType
		{
			get
			{
				return comObject.AlarmType;
			}
			set
			{
				comObject.AlarmType = value;
			}
		}

		#endregion
	}

	/// <summary>
	/// Data-less event argument: every IMultiplexSectionInjection member throws
	/// NotSupportedException, so handlers must query the injection object itself instead.
	/// </summary>
	[Serializable]
	public class MultiplexSectionInjectionEventArgs: BaseInjectionEventArgs, IMultiplexSectionInjection
	{
		public MultiplexSectionInjectionEventArgs()
		{
		}

		#region IMultiplexSectionInjection Members

		public EMultiplexSectionErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
		{
			throw new NotSupportedException();
		}

		public void SetErrorType(EErrorGenerationMode errorInjectionMode, EMultiplexSectionErrorType errorType)
		{
			throw new NotSupportedException();
		}

		public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
		{
			throw new NotSupportedException();
		}

		public ComAlarmTypeList GetAvailableAlarmTypes()
		{
			throw new NotSupportedException();
		}

		public EMultiplexSectionAlarmType AlarmType
		{
			get
			{
				throw new NotSupportedException();
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion
	}
}
