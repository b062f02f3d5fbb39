/*
 * Declares a COM interface for registering a stub object along with a window handle, and for
 * reading back a window handle as an int.
 */
namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[TypeLibType(4160)]
	[Guid("E3E4148D-6995-44A6-AFF1-8F983E379D93")]
	[ComImport()]
	public interface ISelneRixAppAgent
	{
		/// <summary>
		/// The stub crosses as its IUnknown pointer. The window handle is a 32-bit int, so it is
		/// not pointer-sized.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void RegisterAppStub(
			[In()]
			[MarshalAs(UnmanagedType.IUnknown)]
			object pUnkStub,
			[In()]
			int hWnd
			);
		
		[DispId(2)]
		int AppWndHandle
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}
	}
}
