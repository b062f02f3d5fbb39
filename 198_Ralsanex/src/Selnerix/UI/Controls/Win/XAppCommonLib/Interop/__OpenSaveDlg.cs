/*
 * Declares the dispatch-only event interface through which a COM open and save dialog calls back.
 * DispIds 1 to 5 cover selection changes, a confirmed file, folder changes, clicks on the
 * file-name text and filter changes.
 */
namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	// Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop.__OpenSaveDlg
	[ComImport]
	[Guid("F47D11C0-AEDC-4768-BF52-277660877EF5"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short) 4240)]
	public interface __OpenSaveDlg
	{
		/// <summary>
		/// File and folder names arrive as BSTRs by reference, so a sink's change to the string is
		/// marshaled back to the caller.
		/// </summary>
		[DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void FileSelectionChanged([In, Out, MarshalAs(UnmanagedType.BStr)] ref string FileName);
		[DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void FileSelected([In, Out, MarshalAs(UnmanagedType.BStr)] ref string FileName);
		[DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void FolderChanged([In, Out, MarshalAs(UnmanagedType.BStr)] ref string FolderName);
		[DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void FileNameTextClick();
		/// <summary>
		/// Only FilterIndex is passed by value, matching the FilterChanged delegate's parameter.
		/// </summary>
		[DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void FilterChanged([In] int FilterIndex);
	}
}
