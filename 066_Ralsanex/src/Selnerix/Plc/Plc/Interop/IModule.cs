/*
 * Declares a read-only COM view of a hardware module: its identifiers, slot, unit number, broken
 * flag and the hardware node it is based on.
 */
namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Ralsanex.Kernos.Hardware.TypeDef.Interop;
	
	[TypeLibType(4160)]
	[Guid("9F34A39E-649B-4B91-B723-E8650F81CA41")]
	[ComImport()]
	public interface IModule
	{
		[DispId(1)]
		int Id
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}
		
		[DispId(2)]
		int Slot
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}
		
		[DispId(3)]
		int UnitNumber
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}
		
		/// <summary>
		/// This bool crosses COM as VARIANT_BOOL.
		/// </summary>
		[DispId(4)]
		bool Broken
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
		}

		/// <summary>
		/// The returned interface pointer is wrapped as IHardwareNode and lives in another interop
		/// namespace.
		/// </summary>
		[DispId(5)]
		IHardwareNode BaseHardwareNode
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
