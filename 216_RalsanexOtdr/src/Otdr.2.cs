namespace Ralsanex.Otdr
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;
	using Newtonsoft.Json;
	using Ralsanex.Kernos;
	using Ralsanex.Kernos.IO.RalleLix;
	using Ralsanex.Kernos.Platform;

	/// <summary>
	/// Defines wavelength codes.
	/// </summary>
	internal enum WavelengthCode
	{
		/// <summary>
		/// These codes are identifiers, not wavelengths in nanometres, and they are not in
		/// wavelength order (Code1260 is 0x19, after Code1650). Keep existing values fixed and
		/// append new codes rather than reorder them.
		/// </summary>
		Code850 = 0x1,
		Code1300 = 0x2,
		Code1310 = 0x3,
		Code1550 = 0x4,
		Code1625 = 0x5,
		Code1490 = 0x6,
		Code1250 = 0x7,
		Code1270 = 0x8,
		Code1290 = 0x9,
		Code1330 = 0xa,
		Code1350 = 0xb,
		Code1370 = 0xc,
		Code1383 = 0xd,
		Code1390 = 0xe,
		Code1410 = 0xf,
		Code1430 = 0x10,
		Code1450 = 0x11,
		Code1470 = 0x12,
		Code1510 = 0x13,
		Code1530 = 0x14,
		Code1570 = 0x15,
		Code1590 = 0x16,
		Code1610 = 0x17,
		Code1650 = 0x18,
		Code1260 = 0x19,
		// No wavelength code: the laser's wavelength is none of the above.
		None = 0
	}

	/// <summary>
	/// OLM usage mode.
	/// </summary>
	public enum OlmMode
	{
		/// <summary>
		/// Unspecified
		/// </summary>
		Unknown,
		
		/// <summary>
		/// Disables the OLM.
		/// </summary>
		Disable,

		/// <summary>
		/// Enables the OLM.
		/// </summary>
		Enable,

		DoNotCombine
	}

	/// <summary>
	/// Identifies the method used to calibrate the test fiber.
	/// </summary>
	[DataContract(Name="OtdrTestFiberCalibrationMethod")]
	public enum TestFiberCalibrationMethod
	{
		/// <summary>
		/// The DataContract and EnumMember attributes make member names the serialized form.
		/// Renaming a member or the contract Name breaks reading previously serialized data.
		/// </summary>
		[EnumMember]
		None = 0,

		[EnumMember]
		Individual,

		[EnumMember]
		DaisyChain,

		// How the iOLM catalog (139) had each test fiber length of a measurement calibrated: on its own or in a
		// daisy chain (Standard), all the fibers of an MPO switch together (MultiFibers), or not at all.
		[EnumMember]
		Standard = 3,

		[EnumMember]
		NoCalibration = 4,

		[EnumMember]
		MultiFibers = 5
	}

	/// <summary>
	/// Provides the list of traces permissions.
	/// </summary>
	[DataContract(Name="OtdrTracePermission")]
	[Flags]
	public enum TracePermission
	{
		[EnumMember]
		None = 0x0,

		[EnumMember]
		Analyse = 0x01,
		
		[EnumMember]
		EditEventTable = 0x02,
		
		[EnumMember]
		DeleteEvent = 0x04,
		
		[EnumMember]
		EditIor = 0x08,
		
		[EnumMember]
		EditRbs = 0x10,
		
		[EnumMember]
		EditSpans = 0x20,
		[EnumMember]
		Save = 0x40,
		[EnumMember]
		AnalyzeEvents = 0x80,
		[EnumMember]
		DisplayMeasurementData = 0x100,
		[EnumMember]
		Annotation = 0x200,
		[EnumMember]
		Accept = 0x400,

		/// <summary>
		/// With [Flags], -1 sets every bit, so All also grants any permission flag added later.
		/// Checks for All should test bits, not compare against a list of the current flags.
		/// </summary>
		[EnumMember]
		All = -1
	}

	/// <summary>
	/// Defines the type of OTDR trace oriented the sequence of pulses.
	/// </summary>
	[DataContract(Name="OtdrTraceType")]
	public enum OtdrTraceType
	{
		/// <summary>
		/// Normal is 0, the default for an unset field, so an uninitialised or missing value
		/// deserializes as Normal.
		/// </summary>
		[EnumMember]
		Normal = 0,

		[EnumMember]
		Cwdm,

		[EnumMember]
		Dwdm,
		[EnumMember]
		WdmMain,
		[EnumMember]
		WdmHighResolution,
		// Traces of the OLM model (207): a trace over a linear location and a light source trace.
		[EnumMember]
		LinearLocation,
		[EnumMember]
		OpticalLightSourceTraceType,
		// Names the OLM analysis (208) reads and sets: the kinds of acquisition it tells apart, with codes of their own.
		Correlation = 100, DirectReturn = 101, PreOtdr = 102,
		RoundTripModeWithAttenuatorOff = 103, RoundTripModeWithAttenuatorOn = 104, SpatialAverage = 105,
		TwoPointsAverage = 106,
		// The trace of a DWDM channel, shown by its frequency (the OLM link view, 239).
		Otdr3 = 107,
		// Traces the link view data (169) tells apart, with codes of their own: a template trace and a power meter reference.
		Template = 108, OpmReference = 109,
		// A trace combined from several acquisitions (the OTDR/OLM thresholds, 175).
		Combined = 110,
		// Traces of the OTDR core (174): a tunable laser trace, the two parts of a break trace, a multi-wavelength trace and
		// one whose wavelengths were lost.
		Tunable = 111, BreakStart = 112, BreakContinue = 113, MWM = 114, MWMLost = 115,
		// The iOLM test modes the reporting plug-ins (167, 168) tell apart: event (loss) only, power detector, extra fast, OLM 1.5,
		// CW test and UPC; no loader of the tree sets them.
		EVENT = 120, Detector = 121, ExFast = 122, OLM15 = 123, CWT = 124, UPC = 125,
		// The in-field and traveller (test coupon) traces the MXP OTDR export (205) tells apart, with codes of their own.
		InField = 130, InFieldPSLM = 131, AxisTraveler = 132, PhysicalCouponTraveller = 133,
		// The iOLM traces the MXP iOLM export (203) tells apart, with codes of their own: a coherent trace (shown by its channel
		// frequency), a trace at one specific wavelength, and a following trace drawn at its first wavelength only.
		Coherent = 126, LambdaSpecific = 127, Following = 128,
		// The iOLM catalog's traces (139), with codes of their own: a coherent WDL trace shown by its channel frequency, a
		// fixed continuous source trace, and OTDR traces taken with a light source.
		CWDL = 134, FixedContinuous = 135, Otdr_And_Ls = 136,
		// A multimode trace, which the iOLM plug-in's tables (157) tell apart.
		Multimode = 137,
		// A trace taken on the live port, which the iOLM instrument service (139) reports with each acquisition update.
		Live = 139,
		// The trace of one direction of a bidirectional test, which the OTDR catalog (142) files like a plain trace.
		BiDirectionalTestTrace = 138,
	}

	/// <summary>
	/// Defines the reflectance type
	/// </summary>
	[DataContract(Name = "OtdrReflectanceType")]
	public enum ReflectanceType
	{
		/// <summary>
		/// Bidirectional is 0, so it is the value taken by default when nothing is set.
		/// </summary>
		[EnumMember]
		Bidirectional = 0,

		[EnumMember]
		UnidirectionalForward,

		[EnumMember]
		UnidirectionalBackward,

		/// <summary>
		/// The simulation's module events (220 LinkReflectance): reflects only the light travelling
		/// back toward the module, as the laser facet does.
		/// </summary>
		[EnumMember]
		Reflective,

		/// <summary>Reflects only the light travelling away from the module.</summary>
		[EnumMember]
		Transmissive
	}

	/// <summary>
	/// Defines the receiver stages.
	/// </summary>
	[DataContract(Name = "OtdrRxStage")]
	public enum RxStage
	{
		/// <summary>
		/// Members are numbered in declaration order from 0. Keep this order stable if the numeric
		/// values are stored or exchanged.
		/// </summary>
		[EnumMember]
		ApdInputPower = 0,

		[EnumMember]
		ApdOutputCurrent,

		[EnumMember]
		TransimpedanceOutput,

		[EnumMember]
		TransimpedanceUndershoot,

		[EnumMember]
		TransimpedanceUndershootTempCompensated,

		[EnumMember]
		APDTailingModelization,

		// Further stages of the PON tailing corrections, as the signal processing (219) and the simulator (220) name
		// them; the OTDR instrument (115) gives the variable amplifier's corrections of its calibration as PostInt.
		[EnumMember] PostInt = 6, [EnumMember] Dac, [EnumMember] Diff, [EnumMember] ExpIntPost, [EnumMember] Eq, [EnumMember] Iq,
		[EnumMember] OneKilometer, [EnumMember] TwelveMeters, [EnumMember] ParallelFirstStageInternal
	}

	// From PFT
	internal static class SafeNativeMethods
	{
		/// <summary>
		/// The native library returns plain integers that map to these members by position,
		/// starting at 0. Inserting or reordering a member shifts every later code, so add new ones
		/// only at the end.
		/// </summary>
		internal enum pft_EResult
		{
			pft_success = 0,
			pft_invalidHandle,
			pft_invalidArgument,
			pft_unexpected,
			pft_alreadyRegistered,
			pft_moduleNotRegistered,
			pft_powerNotAvailable,
			pft_suspendInProgress,
			pft_notQueringForSuspend,
			pft_notSuspendingCriticalHardware,
			pft_backlightDriverFailure,
			pft_notImplemented,

			// Secure option success/error codes mapping
			pft_SOsuccess,						/* the return of the SO command was successful */
			pft_SOfail,							/* SO failure: Hardware, Internal or EEPROM error (maybe further information through some GetError) */
			pft_SOinstallationNeeded,			/* SO says UID doesn't exist(in EEPROM) and has no other way to get it... w8 for further info when installation features take place */
			pft_SOReadEEpromError,				/* There is a eeprom error. (maybe further information through some GetError) */
			pft_SOInvalidSerial,				/* Returned by SO when there is a mismatch in the serial number (token must be regenerated) */
			pft_SOInvalidToken,					/* Token file error (SO/PCL error) */
			pft_SOInvalidIndex					/* Index is incorrect (Index is out of range for SO module or Index is for specific module usage) */
		}

		private const string ActivationDllName = "RalsanexPlatformWin32.dll";
		
		/// <summary>
		/// CharSet.Unicode passes keyFilePath as a UTF-16 string. SetLastError lets the caller read
		/// the native error with Marshal.GetLastWin32Error right after the call, before any other
		/// interop call overwrites it.
		/// </summary>
		[DllImport(ActivationDllName, CharSet = CharSet.Unicode, SetLastError = true)]
		internal static extern pft_EResult pft_ActivateOption(int card, int link, int unit, int slot, string keyFilePath, byte[] validOptions);

		/// <summary>
		/// MarshalAs I1 marshals activated as a one-byte bool. Without it the default is a
		/// four-byte Win32 BOOL, which would not match a one-byte native flag.
		/// </summary>
		[DllImport(ActivationDllName, CharSet = CharSet.Unicode, SetLastError = true)]
		internal static extern pft_EResult pft_IsOptionActivated(
			int card, 
			int link,
			int unit,
			int slot,
			int index,
			[MarshalAs(UnmanagedType.I1)]
			out bool activated);
	}

	/// <summary>
	/// This is an IDispatch-only interface, so late-bound clients call members by DispId. Changing
	/// a DispId or the Guid breaks existing COM callers even if the C# code still compiles.
	/// </summary>
	[ComVisible(true)]
	[Guid("6DF4A5DF-DC96-4a51-B96C-0A615399757B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	internal interface IPhysicalFiberCharacteristicsCollectionCom
	{
		[DispId(1)]
		int Count { get; }

		[DispId(2)]
		void Add([MarshalAs(UnmanagedType.IDispatch)] PhysicalFiberCharacteristics item);

		[DispId(3)]
		void Clear();

		[DispId(4)]
		bool Contains([MarshalAs(UnmanagedType.IDispatch)] PhysicalFiberCharacteristics item);

		[DispId(5)]
		void Insert(int index, [MarshalAs(UnmanagedType.IDispatch)] PhysicalFiberCharacteristics item);

		[DispId(6)]
		bool Remove([MarshalAs(UnmanagedType.IDispatch)] PhysicalFiberCharacteristics item);

		[DispId(7)]
		void RemoveAt(int index);

		[DispId(8)]
		int IndexOf([MarshalAs(UnmanagedType.IDispatch)] PhysicalFiberCharacteristics item);

		/// <summary>
		/// SafeArray of VT_DISPATCH with In, Out copies the filled elements back to a COM caller's
		/// array. Without Out the caller would not see the items written into it.
		/// </summary>
		[DispId(9)]
		void CopyTo([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_DISPATCH), In, Out] PhysicalFiberCharacteristics[] array, int index);

		/// <summary>
		/// Clone returns object marshalled as IDispatch so COM clients get a late-bound reference
		/// to the copy.
		/// </summary>
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Clone();

		IEnumerator GetEnumerator();

		PhysicalFiberCharacteristics this[int index]
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
	}

	[ComVisible(true)]
	[Guid("B60ECA64-30B3-4ED0-BE5A-8BB851164E7F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	internal interface ITraceCollectionCom
	{
		[DispId(1)]
		int Count { get; }

		[DispId(2)]
		void Add([MarshalAs(UnmanagedType.IDispatch)] Trace item);

		[DispId(3)]
		void Clear();

		[DispId(4)]
		bool Contains([MarshalAs(UnmanagedType.IDispatch)] Trace item);

		[DispId(5)]
		void Insert(int index, [MarshalAs(UnmanagedType.IDispatch)] Trace item);

		[DispId(6)]
		bool Remove([MarshalAs(UnmanagedType.IDispatch)] Trace item);

		[DispId(7)]
		void RemoveAt(int index);

		[DispId(8)]
		int IndexOf([MarshalAs(UnmanagedType.IDispatch)] Trace item);

		[DispId(9)]
		void CopyTo([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_DISPATCH), In, Out] Trace[] array, int index);

		[DispId(10)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Clone();

		IEnumerator GetEnumerator();

		Trace this[int index]
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
	}

	[ComVisible(true)]
	[Guid("B5E74E55-ABA5-44b7-9CEE-D330B81CF117"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	internal interface IMinimumRecoveryTimeCollectionCom
	{
		[DispId(1)]
		int Count { get; }

		[DispId(2)]
		void Add([MarshalAs(UnmanagedType.IDispatch)] MinimumRecoveryTime item);

		[DispId(3)]
		void Clear();

		[DispId(4)]
		bool Contains([MarshalAs(UnmanagedType.IDispatch)] MinimumRecoveryTime item);

		[DispId(5)]
		void Insert(int index, [MarshalAs(UnmanagedType.IDispatch)] MinimumRecoveryTime item);

		[DispId(6)]
		bool Remove([MarshalAs(UnmanagedType.IDispatch)] MinimumRecoveryTime item);

		[DispId(7)]
		void RemoveAt(int index);

		[DispId(8)]
		int IndexOf([MarshalAs(UnmanagedType.IDispatch)] MinimumRecoveryTime item);

		[DispId(9)]
		void CopyTo([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_DISPATCH), In, Out] MinimumRecoveryTime[] array, int index);

		[DispId(10)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Clone();

		IEnumerator GetEnumerator();

		MinimumRecoveryTime this[int index]
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
	}

	[ComVisible(true)]
	[Guid("19D7E394-4468-49e2-85F0-DA27E6B86836"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	internal interface ISinglePulseTraceCollectionCom
	{
		[DispId(1)]
		int Count { get; }

		[DispId(2)]
		void Add([MarshalAs(UnmanagedType.IDispatch)] SinglePulseTrace item);

		[DispId(3)]
		void Clear();

		[DispId(4)]
		bool Contains([MarshalAs(UnmanagedType.IDispatch)] SinglePulseTrace item);

		[DispId(5)]
		void Insert(int index, [MarshalAs(UnmanagedType.IDispatch)] SinglePulseTrace item);

		[DispId(6)]
		bool Remove([MarshalAs(UnmanagedType.IDispatch)] SinglePulseTrace item);

		[DispId(7)]
		void RemoveAt(int index);

		[DispId(8)]
		int IndexOf([MarshalAs(UnmanagedType.IDispatch)] SinglePulseTrace item);

		[DispId(9)]
		void CopyTo([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_DISPATCH), In, Out] SinglePulseTrace[] array, int index);

		[DispId(10)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Clone();

		IEnumerator GetEnumerator();

		SinglePulseTrace this[int index]
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
	}
}
