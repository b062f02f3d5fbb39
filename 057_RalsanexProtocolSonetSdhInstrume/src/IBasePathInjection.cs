/*
 * Declares the COM contract through which managed code sets up error, alarm and trace injection on
 * a VC-4 or VC-3 path of the instrument. The interface is marked dual and dispatchable.
 * Early-bound calls therefore go through the vtable in declaration order, while late-bound calls
 * go through IDispatch by DispId. The GetAvailable methods return lists of alarm types, error
 * types and trace formats that sit beside the matching properties and Set methods.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	/// <summary>
	/// This interface implements the injection base class for both VC-4 or VC-3 path.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("23DC5B3C-D015-48E7-B8B3-1A48ACBD8CE6")]
	public interface IBasePathInjection : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseInjection
	{
		#region Control methods
		/// <summary>
		/// DispIds 1 to 5 repeat with the same numbers and signatures in each path interface here,
		/// so a late-bound caller can query state and ranges the same way on any of them.
		/// </summary>
		[DispId(1)]
		Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();

		[DispId(2)]
		Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		/// <summary>
		/// The result is marshaled as a VARIANT, so the boxed type the caller receives depends on
		/// the member asked for.
		/// </summary>
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();
		#endregion

		#region Injection configuration
		[DispId(25)]
		void SendManualError();

		/// <summary>
		/// Each get/set property shares one DispId, which COM exposes as a propget and propput
		/// pair.
		/// </summary>
		[DispId(26)]
		bool AlarmGenerationStatus
		{
			get; set;
		}

		[DispId(27)]
		bool AutomatedErrorGenerationStatus
		{
			get; set;
		}

		[DispId(28)]
		bool AutomatedErrorContinuousModeStatus
		{
			get; set;
		}

		[DispId(29)]
		int AmountOfManualErrors
		{
			get; set;
		}

		[DispId(30)]
		double AutomatedErrorRate
		{
			get; set;
		}
		#endregion

		[DispId(50)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComAlarmTypeList GetAvailableAlarmTypes();

		[DispId(51)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);

		/// <summary>
		/// The error type is read and written per EErrorGenerationMode, so each generation mode can
		/// carry its own EPathErrorType.
		/// </summary>
		[DispId(52)]
		EPathErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
	
		[DispId(53)]
		void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] EPathErrorType errorType);
		
		[DispId(54)]
		EPathAlarmType AlarmType
		{
			get; set;
		}

		[DispId(55)]
		ETraceFormat TraceFormat
		{
			get; set;
		}

		/// <summary>
		/// DispIds in this block are not in declaration order, since 59 sits between 55 and 57.
		/// Moving a member shifts its vtable slot for early-bound callers, while late-bound callers
		/// keep finding it by number.
		/// </summary>
		[DispId(59)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComTraceFormatList GetAvailableTraceFormats();	

		/// <summary>
		/// The trace crosses COM as a BSTR. The getter and setter each take the format as an
		/// argument rather than reading the TraceFormat property.
		/// </summary>
		[DispId(57)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetTrace([In] ETraceFormat TraceFormat);
	
		[DispId(56)]
		void SetTrace([In] ETraceFormat TraceFormat, [In, MarshalAs(UnmanagedType.BStr)] string strExpectedTrace);
		
		[DispId(58)]
		bool TraceStatus
		{
			get; set;
		}
	}
}
