/*
 * Declares a COM-imported class whose extern members are carried out by the COM object created
 * from its Guid, so a failing HRESULT surfaces as an exception rather than a return value. Besides
 * the shared DispId 1 to 6 state, range, member-list and clone queries, its members set up error
 * and alarm generation. Error types are chosen per EErrorGenerationMode, and traces are set and
 * read per EWisTraceId as plain or Base64 strings. A group of properties switches manual and
 * automated generation and sets their count and rate, and SendManualError is a call with no
 * arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// No class interface is generated, so members are reached through IWisInjection and the other
	/// listed interfaces. Event subscriptions go through the source interfaces in
	/// ComSourceInterfaces.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(IWisInjectionEvents), typeof(IBaseObjectEvents), typeof(IBaseObjectEvents2))]
	[Guid("FA59F467-45F1-4496-AB2D-1584644E1589")]
	[ComImport]
	public class ComWisInjectionClass : IWisInjection, ComWisInjection, IWisInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
	{
		/// <summary>
		/// Adding a handler to either event subscribes through COM connection points, so the
		/// handler runs when the COM object raises the event.
		/// </summary>
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;

		/// <summary>
		/// DispIds 1 to 6 match those in the other Com...Class types shown, so late-bound callers
		/// can use the same ids on any of them.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetObjectState();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		/// <summary>
		/// Min and max come back as VARIANTs (UnmanagedType.Struct), so the returned object's
		/// runtime type depends on the member named by memberId, and callers must cast to match.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers();

		/// <summary>
		/// GetClone returns an IDispatch pointer typed as object; cast it to the matching interface
		/// before use.
		/// </summary>
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetClone();

		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SendManualError();

		[DispId(50)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();

		/// <summary>
		/// The error type list is requested per EErrorGenerationMode, the same key used by
		/// GetErrorType and SetErrorType below.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(51)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);

		/// <summary>
		/// Both calls are keyed by EErrorGenerationMode, so reading back a setting requires passing
		/// the same mode that was used when setting it.
		/// </summary>
		[DispId(52)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EWisErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);

		[DispId(53)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] EWisErrorType wisErrorType);

		/// <summary>
		/// Traces are set and read per EWisTraceId, with the text passed as a BSTR, so a null
		/// string reaches COM as a null BSTR.
		/// </summary>
		[DispId(54)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetTrace([In] EWisTraceId wisTraceId, [In, MarshalAs(UnmanagedType.BStr)] string wisTrace);

		[DispId(55)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern string GetTrace([In] EWisTraceId wisTraceId);

		/// <summary>
		/// The Base64 variants have their own DispIds, 57 and 58, but the same parameter shapes as
		/// SetTrace and GetTrace.
		/// </summary>
		[DispId(57)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetTraceBase64([In] EWisTraceId wisTraceId, [In, MarshalAs(UnmanagedType.BStr)] string wisTrace);

		[DispId(58)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern string GetTraceBase64([In] EWisTraceId wisTraceId);

		/// <summary>
		/// Getter and setter share DispId 59, and IDispatch tells them apart by invoke kind
		/// (property get versus put), so both accessors must carry the same id.
		/// </summary>
		[System.Runtime.InteropServices.DispId(59)]
		public virtual extern EWisAlarmType AlarmType { [System.Runtime.InteropServices.DispId(59)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(59)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// AlarmGenerationStatus and the two automated-error flags below are separate boolean
		/// switches, each with one DispId for both get and put.
		/// </summary>
		[System.Runtime.InteropServices.DispId(26)]
		public virtual extern bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		[System.Runtime.InteropServices.DispId(27)]
		public virtual extern bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		[System.Runtime.InteropServices.DispId(28)]
		public virtual extern bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// AmountOfManualErrors is an int passed unchanged, so any limit on the count is applied by
		/// the COM object.
		/// </summary>
		[System.Runtime.InteropServices.DispId(29)]
		public virtual extern int AmountOfManualErrors { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// AutomatedErrorRate is a double read and written through DispId 30 with no conversion in
		/// managed code.
		/// </summary>
		[System.Runtime.InteropServices.DispId(30)]
		public virtual extern double AutomatedErrorRate { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
	}

}
