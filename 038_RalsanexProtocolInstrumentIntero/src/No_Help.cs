/*
 * Declares early-bound COM interop views of back-to-back statistics, configuration, threshold,
 * DTS, flow-list and flow-statistic objects served by a COM automation server, so managed code can
 * call them either through the vtable or through IDispatch. Each interface is a ComImport dual
 * interface, and its Guid is the IID requested from the server when a COM object is cast to it.
 * Each interface that derives from another COM interface first redeclares the six base members
 * with `new` and DispIds 1 to 6, because .NET does not place inherited interface members into the
 * derived vtable. Strings cross as BSTRs, `object` results as VARIANTs and list types as interface
 * pointers.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Ralsanex.Protocol.Instrument.Interop
{

	#region _IRFC2544BackToBackStatistic

	/// <summary>
	/// Declaration order fixes the vtable slot order after IDispatch, so the six redeclared base
	/// members must stay first and in this order; removing or moving one shifts every later slot
	/// and sends early-bound calls to the wrong server method.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), Guid("93E66640-6598-4660-8512-F97F0D9B4D1B")]
	public interface IRFC2544BackToBackStatistic : IBaseObject
	{
		[DispId(1)]
		new EObjectState GetObjectState();

		[DispId(2)]
		new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		/// <summary>
		/// MarshalAs Struct carries the result as a VARIANT, so the boxed runtime type of the
		/// minimum or maximum depends on the member named by memberId and must be checked by the
		/// caller rather than cast blindly.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ComMemberList GetAvailableMembers();

		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		new object GetClone();

		/// <summary>
		/// Maximum, Minimum, Current and Average all return the same result type, so one result
		/// object can be read four ways, while FrameSize is a plain read-only int beside them.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		ComRFC2544BackToBackResult Maximum { get; }

		[System.Runtime.InteropServices.DispId(8)]
		ComRFC2544BackToBackResult Minimum { get; }

		[System.Runtime.InteropServices.DispId(9)]
		ComRFC2544BackToBackResult Current { get; }

		[System.Runtime.InteropServices.DispId(10)]
		ComRFC2544BackToBackResult Average { get; }

		[System.Runtime.InteropServices.DispId(11)]
		int FrameSize { get; }
	}

	#endregion

	#region _IRFC2544BackToBackTestConfiguration

	/// <summary>
	/// Same layout rule as the other dual interfaces: the six redeclared base members come first,
	/// then the read-write test settings at DispIds 7 to 11.
	/// </summary>
	[ComImport, Guid("ABBFF290-9622-4CEF-BC06-9E794A629A26")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	public interface IRFC2544BackToBackTestConfiguration : IBaseConfiguration
	{
		[DispId(1)]
		new EObjectState GetObjectState();

		[DispId(2)]
		new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ComMemberList GetAvailableMembers();

		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		new object GetClone();

		/// <summary>
		/// Every setting here has both get and set, and all except BurstDuration are ints;
		/// BurstDuration is a double, so assigning it from integer arithmetic widens without loss.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		int TrialCount { get; set; }

		[System.Runtime.InteropServices.DispId(8)]
		int Accuracy { get; set; }

		[System.Runtime.InteropServices.DispId(9)]
		int BurstCount { get; set; }

		[System.Runtime.InteropServices.DispId(10)]
		int AcceptableErrorCount { get; set; }

		[System.Runtime.InteropServices.DispId(11)]
		double BurstDuration { get; set; }
	}

	#endregion

	#region _IRFC2544BackToBackTestStatistic

	[Guid("AAF50607-445D-42C4-A7C7-087C6BBA3FF5"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	public interface IRFC2544BackToBackTestStatistic : IRFC2544TestStatistic
	{
		[DispId(1)]
		new EObjectState GetObjectState();

		[DispId(2)]
		new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ComMemberList GetAvailableMembers();

		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		new object GetClone();

		/// <summary>
		/// StartTime is typed object with no MarshalAs, which by default marshals as a VARIANT, so
		/// its boxed type must be inspected; ElapsedTime comes back as a plain int.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		object StartTime { get; }

		[System.Runtime.InteropServices.DispId(8)]
		int ElapsedTime { get; }
	}

	#endregion

	#region _IRFC2544BackToBackTestThresholdInjection

	/// <summary>
	/// DispIds here run 32, 31, 28, 29, 34, 30 while the vtable follows declaration order, so
	/// late-bound callers use the DispIds and early-bound callers use the slot order; both must
	/// stay unchanged for either path to reach the intended method.
	/// </summary>
	[Guid("597287F0-1A00-4A27-BBD8-909CF25591F1"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	public interface IRFC2544BackToBackTestThresholdInjection : IBaseObject
	{
		[DispId(1)]
		new EObjectState GetObjectState();

		[DispId(2)]
		new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ComMemberList GetAvailableMembers();

		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		new object GetClone();

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(32)]
		ComRFC2544UnitTypeList GetAvailableRFC2544UnitType();

		[DispId(31)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComRFC2544LayerTypeList GetAvailableRFC2544LayerType();

		/// <summary>
		/// CopyFromResult takes no arguments and returns nothing, so any change it makes is only
		/// visible by reading the threshold members afterwards.
		/// </summary>
		[DispId(28)]
		void CopyFromResult();

		/// <summary>
		/// SetAllThresholdToValue applies one rate to every threshold of the given result type; the
		/// flow variant adds a short flow number first, and GetAllThresholdToValue reads back a
		/// single double for a result type.
		/// </summary>
		[DispId(29)]
		void SetAllThresholdToValue([In] ERFC2544ResultType theResultType, [In] double Rate);

		[DispId(34)]
		void SetAllThresholdToValueOfFlow([In] short flowNumber, [In] ERFC2544ResultType theResultType, [In] double Rate);

		[DispId(30)]
		double GetAllThresholdToValue([In] ERFC2544ResultType theResultType);

		/// <summary>
		/// Unit and ResultUnit share the enum type ERFC2544BackToBackUnit but are separate
		/// properties with DispIds 36 and 37, so setting one does not, through this interface, set
		/// the other.
		/// </summary>
		[System.Runtime.InteropServices.DispId(35)]
		ERFC2544ResultType ResultType { get; set; }

		[System.Runtime.InteropServices.DispId(36)]
		ERFC2544BackToBackUnit Unit { get; set; }

		[System.Runtime.InteropServices.DispId(37)]
		ERFC2544BackToBackUnit ResultUnit { get; set; }

		[System.Runtime.InteropServices.DispId(38)]
		ERFC2544Layer Layer { get; set; }
	}

	#endregion

	#region _IRFC2544BackToBackThresholdInjection

	/// <summary>
	/// Thresholds are addressed by member name as a BSTR; the value and its unit are read and
	/// written by separate calls, so a caller changing both needs two set calls.
	/// </summary>
	[Guid("28BF6CE4-0A6F-436E-870E-C7FB91EA0D6F"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	public interface IRFC2544BackToBackThresholdInjection : IBaseThresholdInjection
	{
		[DispId(1)]
		new EObjectState GetObjectState();

		[DispId(2)]
		new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ComMemberList GetAvailableMembers();

		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		new object GetClone();

		/// <summary>
		/// GetThresholdValue returns a double for the named member, and its meaning depends on the
		/// unit returned by GetThresholdUnit for the same name.
		/// </summary>
		[DispId(25)]
		double GetThresholdValue([In, MarshalAs(UnmanagedType.BStr)] string memberName);

		[DispId(26)]
		void SetThresholdValue([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In] double value);

		[DispId(27)]
		EThresholdUnit GetThresholdUnit([In, MarshalAs(UnmanagedType.BStr)] string memberName);

		[DispId(28)]
		void SetThresholdUnit([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In] EThresholdUnit theUnit);

	}

	#endregion

	#region _IRFC2544BackToBackThresholdStatistic

	[Guid("60AB19AF-60C5-4CC9-AC10-7DC03FA7DA08"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	public interface IRFC2544BackToBackThresholdStatistic : IBaseThresholdStatistic
	{
		[DispId(1)]
		new EObjectState GetObjectState();

		[DispId(2)]
		new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ComMemberList GetAvailableMembers();

		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		new object GetClone();

		/// <summary>
		/// GetThresholdCrossingIndication keeps DispId 25 and is redeclared with `new` like the
		/// base members, taking its slot directly after GetClone.
		/// </summary>
		[DispId(25)]
		new ECrossingIndication GetThresholdCrossingIndication([In, MarshalAs(UnmanagedType.BStr)] string memberName);

	}

	#endregion

	#region _IRFC2544Configuration

	[Guid("86EC11CC-20FF-4AEF-9665-67BF07F402C7"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	public interface IRFC2544Configuration : IBaseConfiguration
	{
		[DispId(1)]
		new EObjectState GetObjectState();

		[DispId(2)]
		new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ComMemberList GetAvailableMembers();

		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		new object GetClone();

		/// <summary>
		/// Test enablement is kept per test type: GetTestStatus and SetTestStatus read and write
		/// one bool for the ERFC2544TestType passed in.
		/// </summary>
		[DispId(50)]
		bool GetTestStatus([In] ERFC2544TestType tstType);

		[DispId(51)]
		void SetTestStatus([In] ERFC2544TestType tstType, [In] bool bTestStatus);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(53)]
		ComRFC2544FrameSizeDistributionList GetAvailableFrameSizeDistributions();

		/// <summary>
		/// User frame sizes are held per ERFC2544UserFrameSize slot as ints, and
		/// UserFrameSizeQuantity is a separate read-write count beside them.
		/// </summary>
		[DispId(55)]
		int GetUserFrameSize([In] ERFC2544UserFrameSize userPktSize);

		[DispId(56)]
		void SetUserFrameSize([In] ERFC2544UserFrameSize userPktSize, [In] int pktSize);

		/// <summary>
		/// GetAvailableFlows returns an interface pointer to a flow list whose items are ints, as
		/// declared by IRFC2544FlowList below.
		/// </summary>
		[DispId(58)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComRFC2544FlowList GetAvailableFlows();

		/// <summary>
		/// ResetConfiguration takes no arguments, so which settings it restores is decided entirely
		/// by the server.
		/// </summary>
		[DispId(60)]
		void ResetConfiguration();

		[System.Runtime.InteropServices.DispId(61)]
		ERFC2544FrameSizeDistribution FrameSizeDistribution { get; set; }

		[System.Runtime.InteropServices.DispId(62)]
		bool CoupledStatus { get; set; }

		[System.Runtime.InteropServices.DispId(63)]
		ERFC2544FlowDirection Flow { get; set; }

		[System.Runtime.InteropServices.DispId(64)]
		int UserFrameSizeQuantity { get; set; }
	}

	#endregion

	#region _IRFC2544DTSConfig

	[Guid("1380089D-7B69-464A-9D52-324BD6EF600D"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	public interface IRFC2544DTSConfig : IBaseConfiguration
	{
		[DispId(1)]
		new EObjectState GetObjectState();

		[DispId(2)]
		new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ComMemberList GetAvailableMembers();

		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		new object GetClone();

		/// <summary>
		/// Connect and Disconnect each take the remote IP address as a BSTR, and rfc2544dtsstatus
		/// is a read-only bool read separately.
		/// </summary>
		[DispId(51)]
		void Connect([In, MarshalAs(UnmanagedType.BStr)] string remoteIpAddress);

		[DispId(52)]
		void Disconnect([In, MarshalAs(UnmanagedType.BStr)] string remoteIpAddress);

		[System.Runtime.InteropServices.DispId(53)]
		bool rfc2544dtsstatus { get; }
	}

	#endregion

	#region _IRFC2544FlowList

	/// <summary>
	/// Deriving from IEnumerable lets managed code run foreach over the list, with Count and the
	/// indexer giving positional access.
	/// </summary>
	[Guid("5EB99D17-AE55-4D25-8788-ABD09D1155FE"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), ComImport]
	public interface IRFC2544FlowList : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the Automation DISPID_NEWENUM; the EnumeratorToEnumVariantMarshaler wraps
		/// the enumerator the server returns as a managed IEnumerator, so each element arrives
		/// boxed as an object.
		/// </summary>
		[DispIdAttribute(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
		new IEnumerator GetEnumerator();

		[System.Runtime.InteropServices.DispId(1)]
		int Count { get; }

		/// <summary>
		/// IndexerName makes the indexer's property name Item, and DispId 0 is DISPID_VALUE, the
		/// default member, so late-bound callers can index the list without naming Item.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		int this[[System.Runtime.InteropServices.In] int Index]
		{
			// The accessor repeats DispId 0 so the getter itself is bound to the default member;
			// the indexer is read-only and returns an int.
			[System.Runtime.InteropServices.DispId(0)]
			get;
		}
	}

	#endregion

	#region _IRFC2544FlowStatistic

	/// <summary>
	/// Frame counts for one flow are exposed as counter objects, placed after the six redeclared
	/// base members.
	/// </summary>
	[Guid("64F54E21-A390-47E0-97A5-0FD8BD21E1CA"), ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	public interface IRFC2544FlowStatistic : IBaseObject
	{
		[DispId(1)]
		new EObjectState GetObjectState();

		[DispId(2)]
		new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ComMemberList GetAvailableMembers();

		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		new object GetClone();

		/// <summary>
		/// TxFrameCount and RxFrameCount are read-only ICounter objects, so transmitted and
		/// received counts are read from two separate counter objects.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		ICounter TxFrameCount { get; }

		[System.Runtime.InteropServices.DispId(8)]
		ICounter RxFrameCount { get; }
	}

	#endregion
}
