/*
 * Exposes a COM profile-controller injection object whose members the runtime forwards to the COM
 * side by dispatch id. Ids 1 to 6 are the object-inspection calls. Ids 25 to 30 cover
 * SendManualError and the alarm and error generation settings, and ids 50 to 58 cover alarm, error
 * and profile types. Error types are read and written per EErrorGenerationMode, so the mode passed
 * to GetErrorType selects which stored setting comes back. The Get...Available list calls return
 * COM collections that can be enumerated or indexed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Two event interfaces are named in the \0-separated, \0\0-terminated source string, but the
	/// class itself declares only the ObjectChanged event.
	/// </summary>
	[ComImport()]
	[Guid("0158669D-6CEB-4BF1-AD21-D3D1A7C10B3D")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamProfileControllerInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	public class ComTrafficStreamProfileControllerInjectionClass : ITrafficStreamProfileControllerInjection, ComTrafficStreamProfileControllerInjection, ITrafficStreamProfileControllerInjectionEvents_Event, IBaseObjectEvents2_Event
	{
		/// <summary>
		/// Subscriptions are routed by the runtime to the COM object's IBaseObjectEvents2 event
		/// source.
		/// </summary>
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern EObjectState GetObjectState();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern EObjectState GetMemberState([In][MarshalAs(UnmanagedType.BStr)] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMinValue([In][MarshalAs(UnmanagedType.BStr)] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([In][MarshalAs(UnmanagedType.BStr)] string memberId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComMemberList GetAvailableMembers();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetClone();

		/// <summary>
		/// Takes no arguments and returns nothing, so any settings it depends on must already be
		/// set on the object through the properties below.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		public virtual extern void SendManualError();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(50)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();

		/// <summary>
		/// The list returned depends on the mode argument, so lists fetched for different modes
		/// must not be mixed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);

		/// <summary>
		/// Reads the error type stored for the given mode. SetErrorType writes the same slot, and
		/// the mode must match between the two calls for a write to be read back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(52)]
		public virtual extern ETrafficStreamProfileControllerErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);

		/// <summary>
		/// Both arguments are passed by value as enum values; nothing is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(53)]
		public virtual extern void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] ETrafficStreamProfileControllerErrorType errorType);

		/// <summary>
		/// Returns a COM list object, of the kind declared as
		/// ComTrafficStreamProfileControllerProfileTypeListClass, that can be counted, indexed and
		/// enumerated.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(56)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComTrafficStreamProfileControllerProfileTypeList GetAvailableProfileTypes();
		/// <summary>
		/// A read-write enum value at id 57. GetAvailableAlarmTypes at id 50 returns a list of
		/// alarm types.
		/// </summary>
		[System.Runtime.InteropServices.DispId(57)]
		public virtual extern ETrafficStreamProfileControllerAlarmType AlarmType { [System.Runtime.InteropServices.DispId(57)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(57)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		[System.Runtime.InteropServices.DispId(58)]
		public virtual extern ETrafficStreamProfileControllerProfileType ProfileType { [System.Runtime.InteropServices.DispId(58)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(58)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// Ids 26 to 30 and SendManualError at id 25 use the same ids and types as the matching
		/// members of the threshold-injection class here.
		/// </summary>
		[System.Runtime.InteropServices.DispId(26)]
		public virtual extern bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		[System.Runtime.InteropServices.DispId(27)]
		public virtual extern bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		[System.Runtime.InteropServices.DispId(28)]
		public virtual extern bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// A 32-bit signed count passed as an int in both directions.
		/// </summary>
		[System.Runtime.InteropServices.DispId(29)]
		public virtual extern int AmountOfManualErrors { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Carried as a double.
		/// </summary>
		[System.Runtime.InteropServices.DispId(30)]
		public virtual extern double AutomatedErrorRate { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
	}
}
