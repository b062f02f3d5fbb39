/*
 * Declares a COM callback interface with three methods: one to initialize with an id and a window
 * handle, one to change the usage mode, and one to respond to an end-session query through an
 * Answer object.
 */
namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[TypeLibType(4160)]
	[ComImport()]
	[Guid("E240C3A3-020D-4518-BC8E-79EB866594C2")]
	public interface ISelneRixAppStub
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Initialize(
			[In()]
			int nAppId,
			[In()]
			int nWndHandle
			);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[TypeLibFunc((short)1)]
		void ChangeUsageMode(
			[In()]
			EUsageMode newUsageMode
			);

		/// <summary>
		/// The Answer interface pointer is handed to the callee, and this method has no return
		/// value.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[TypeLibFunc((short)1)]
		void QueryEndSession(
			[In()]
			[MarshalAs(UnmanagedType.Interface)]
			Answer pAnswer
			);
	}
}
