/*
 * Declares a COM class that exposes a module broker to managed code and raises events through a
 * separate event interface. Every member is an extern InternalCall member, so the runtime forwards
 * each get, set and method call to the underlying COM object. The broker has a settable handle,
 * logical index and serial number, a read-only physical address split into card, chain, unit and
 * slot, a string form of that address, and a call that returns the module object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Selnerix.Plc.PlcModuleBroker.Interop
{
	/// <summary>
	/// ComImport with the Guid below lets new ModuleBrokerClass() create the object through COM
	/// rather than through managed code.
	/// </summary>
	[ComImport]
	[ComSourceInterfaces("Ralsanex.Selnerix.Plc.Plc.Interop._IModuleBrokerEvents, Ralsanex.Selnerix.Plc.Plc.Interop, Version=1.0.0.0, Culture=neutral, PublicKeyToken=02be2af3f10d9688\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("FF6427B2-4090-49C1-86AE-600613BD0C2D")]
	public class ModuleBrokerClass : Ralsanex.Selnerix.Plc.Plc.Interop.IModuleBroker, ModuleBroker, _IModuleBrokerEvents_Event
	{
		[DispId(1)]
		public virtual extern int Handle
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		[DispId(2)]
		public virtual extern int LogicalIndex
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		/// <summary>
		/// Card, Chain, Unit and Slot have only getters, so SetPhysicalAddress is the only member
		/// here that takes those values.
		/// </summary>
		[DispId(3)]
		public virtual extern int Card
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(4)]
		public virtual extern int Chain
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(5)]
		public virtual extern int Unit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(6)]
		public virtual extern int Slot
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// The returned object is marshaled as a COM interface pointer wrapped for managed use.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Ralsanex.Selnerix.Plc.Plc.Interop.IModuleEx2 GetModule();
		/// <summary>
		/// Both directions marshal the string as a BSTR.
		/// </summary>
		[DispId(8)]
		public virtual extern string SerialNumber
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(9)]
		public virtual extern string PhysicalAddressString
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		/// <summary>
		/// Returns a bool that the COM side decides.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool SetPhysicalAddress([In] int Card, [In] int Chain, [In] int Unit, [In] int Slot);
	}
}
