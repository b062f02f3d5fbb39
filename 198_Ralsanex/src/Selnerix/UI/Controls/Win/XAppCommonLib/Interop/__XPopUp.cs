/*
 * Declares the dispatch-only event interface that XPopUpClass names as its source in
 * ComSourceInterfaces, with DispIds 1 to 4 for text change, open, close and after-open.
 */
namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	[ComImport]
	[Guid("27A9FCFA-3798-40DA-8E85-BC666A1C7F22"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short) 4240)]
	public interface __XPopUp
	{
		[DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void TextChanged();
		/// <summary>
		/// OpenPopUp passes the window handle by reference, so a handler can supply or replace it,
		/// while ClosePopUp only reports it by value.
		/// </summary>
		[DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OpenPopUp([In, Out] ref int hWnd);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
		void ClosePopUp([In] int hWnd);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
		void AfterOpen();
	}
}
