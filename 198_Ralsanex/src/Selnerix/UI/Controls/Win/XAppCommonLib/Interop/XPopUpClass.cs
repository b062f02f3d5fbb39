/*
 * Declares the runtime-callable wrapper class for a COM pop-up control. Constructing it creates
 * the COM object registered under its Guid, and the runtime forwards every extern member to that
 * object, so no managed body exists here. It exposes the _XPopUp members for opening, closing,
 * height, item data and icon, and ComSourceInterfaces names __XPopUp as its event source. It also
 * implements iSubclass and iHook from the Kernos interop, whose Before and After pairs receive
 * window messages and hook notifications.
 */
namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop;
	using stdole;

	// Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop.XPopUpClass
	[ComImport]
	[ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop.__XPopUp\0\0"), Guid("9A92AADB-B295-4CCA-A172-483DEFE2F60E"), TypeLibType((short) 0x20)]
	public class XPopUpClass : _XPopUp, XPopUp, __XPopUp_Event, Ralsanex.Kernos.UI.WinSubHook.Interop.iSubclass, Ralsanex.Kernos.UI.WinSubHook.Interop.iHook
	{
		/// <summary>
		/// -552 is the standard about-box dispatch id for COM controls, unlike the generated ids on
		/// the other members.
		/// </summary>
		[DispId(-552), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void About();
		/// <summary>
		/// ClosePopUp and OpenPopUp take no arguments; the events of the same names on __XPopUp are
		/// separate members with window-handle parameters.
		/// </summary>
		[DispId(1610809371), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void ClosePopUp();
		[DispId(1610809372), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void OpenPopUp();
		/// <summary>
		/// A get_ and set_ method sharing one DispId form a single COM property; the setter takes
		/// the new value by reference, so it is marshaled in and back out.
		/// </summary>
		[DispId(1745027092), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
		public virtual extern float get_PopUpHeight();
		[DispId(1745027092), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
		public virtual extern void set_PopUpHeight([In, Out] ref float p0);
		/// <summary>
		/// ItemData crosses as a VARIANT, so it can hold any automation-compatible value;
		/// let_ItemData and set_ItemData share the DispId as the value and by-reference assignment
		/// forms of the same property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027089), SpecialName]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_ItemData();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027089), SpecialName]
		public virtual extern void let_ItemData([In, Out, MarshalAs(UnmanagedType.Struct)] ref object p0);
		[SpecialName, DispId(1745027089), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void set_ItemData([In, Out, MarshalAs(UnmanagedType.Struct)] ref object p0);
		/// <summary>
		/// Icon crosses as a stdole StdPicture interface pointer, while ShowIcon below is a
		/// separate boolean property with its own DispId.
		/// </summary>
		[DispId(1745027087), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern StdPicture get_Icon();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027087), SpecialName]
		public virtual extern void set_Icon([In, Out, MarshalAs(UnmanagedType.Interface)] ref StdPicture p0);
		[DispId(1745027086), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
		public virtual extern bool get_ShowIcon();
		[DispId(1745027086), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
		public virtual extern void set_ShowIcon([In, Out] ref bool p0);
		/// <summary>
		/// This overload carries a window handle and an eMsg message, and the hook overload further
		/// down carries an eHookCode; they share the names After and Before and differ only in
		/// parameter types.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void After([In, Out] ref int lReturn, [In] int hwnd, [In] Ralsanex.Kernos.UI.WinSubHook.Interop.eMsg uMsg, [In] int wParam, [In] int lParam);
		/// <summary>
		/// Before receives every argument by reference, including bHandled and lReturn, so the
		/// implementation can change the message or its result; After gets only lReturn by
		/// reference and the message values by value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Before([In, Out] ref bool bHandled, [In, Out] ref int lReturn, [In, Out] ref int hwnd, [In, Out] ref Ralsanex.Kernos.UI.WinSubHook.Interop.eMsg uMsg, [In, Out] ref int wParam, [In, Out] ref int lParam);
		/// <summary>
		/// Hook form of After: an eHookCode replaces the window handle and message.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void After([In, Out] ref int lReturn, [In] Ralsanex.Kernos.UI.WinSubHook.Interop.eHookCode nCode, [In] int wParam, [In] int lParam);
		/// <summary>
		/// Hook form of Before, again with every argument by reference, including the hook code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Before([In, Out] ref bool bHandled, [In, Out] ref int lReturn, [In, Out] ref Ralsanex.Kernos.UI.WinSubHook.Interop.eHookCode nCode, [In, Out] ref int wParam, [In, Out] ref int lParam);
	}
}
