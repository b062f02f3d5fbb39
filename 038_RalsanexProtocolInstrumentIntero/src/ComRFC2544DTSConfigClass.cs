/*
 * Exposes a COM coclass to managed code as a runtime callable wrapper: creating it with new asks
 * COM for the object registered under the class GUID, and every extern member forwards to that
 * object. The base members report object state, per-member state, per-member limits, the member
 * list and a clone. Connect and Disconnect each take a remote IP address string, and
 * rfc2544dtsstatus reads a boolean. Events from the three listed source interfaces reach managed
 * handlers through NotifyUpdate and ObjectChanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// ClassInterfaceType.None means the runtime generates no class interface, so callers reach
	/// members through the implemented interfaces. The source-interface string lists event
	/// interfaces separated by null characters and ends with a double null.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("F5F37619-51ED-4431-8152-32FF72CA6879")]
	[ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IRFC2544DTSConfigEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	public class ComRFC2544DTSConfigClass : IRFC2544DTSConfig, ComRFC2544DTSConfig, IRFC2544DTSConfigEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
	{
		public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
		public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetObjectState();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);

		/// <summary>
		/// The Struct return marshaling brings the limit back as a VARIANT, so the managed result
		/// is boxed and its runtime type is not fixed by this signature.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ComMemberList GetAvailableMembers();

		/// <summary>
		/// The clone is returned as an IDispatch pointer typed object, so callers cast it to the
		/// interface they expect or use it late-bound.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetClone();

		/// <summary>
		/// The address is passed as a BSTR and marked In, so nothing is copied back to the caller's
		/// string.
		/// </summary>
		[DispId(51)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Connect([MarshalAs(UnmanagedType.BStr), In] string remoteIpAddress);

		[DispId(52)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Disconnect([MarshalAs(UnmanagedType.BStr), In] string remoteIpAddress);
		/// <summary>
		/// The property has only a getter, so the status cannot be set from managed code; each read
		/// calls into the COM object.
		/// </summary>
		[System.Runtime.InteropServices.DispId(53)]
		public virtual extern bool rfc2544dtsstatus { [System.Runtime.InteropServices.DispId(53)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
