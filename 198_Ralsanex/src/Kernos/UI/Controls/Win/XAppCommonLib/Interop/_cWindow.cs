/*
 * Declares the dual COM interface of a window object: adding and deleting messages, calling
 * CallDefWndProc, registering a window class, and creating and destroying windows. Every call is
 * forwarded by the runtime to the COM object. Most arguments are passed by reference, so the
 * callee can write them back. Optional parameters carry DefaultParameterValue entries, so callers
 * compiled against them may leave them out.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.UI.WinSubHook.Interop;

namespace Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop
{
#pragma warning disable 1591

    /// <summary>
    /// ComConversionLoss signals that this managed description does not hold all of the COM type's
    /// information.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComConversionLoss]
    [Guid("7D69B8F5-6B14-4D87-A367-094937B92EE7")]
    [ComImport]
    public interface _cWindow
    {

        /// <summary>
        /// Members stay in declaration order because that order fixes the vtable slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809348)]
        void AddMsg([In] [Out] ref eMsg uMsg);

        /// <summary>
        /// lParam is an object marshaled as a VARIANT (UnmanagedType.Struct), so it can carry
        /// values of more than one type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809349)]
        int CallDefWndProc([In] [Out] ref int hWnd, [In] [Out] ref eMsg uMsg, [In] [Out] ref int wParam, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object lParam);

        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DelMsg([In] [Out] ref eMsg uMsg, [In] [Out] ref eMsgWhen When);

        /// <summary>
        /// Only sClass is required and it travels as a BSTR; each of the other seven arguments
        /// falls back to its DefaultParameterValue when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809351)]
        bool WindowClassRegister([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string sClass, [In] [Out] [Optional] [DefaultParameterValue(0xffffff)] ref int colBackground, [In] [Out] [Optional] [DefaultParameterValue(default(eClassStyle))] ref eClassStyle style, [In] [Out] [Optional] [DefaultParameterValue(0)] ref int hCursor, [In] [Out] [Optional] [DefaultParameterValue(0)] ref int hIcon, [In] [Out] [Optional] [DefaultParameterValue(0)] ref int hIconSm, [In] [Out] [Optional] [DefaultParameterValue(0)] ref int cbClassExtra, [In] [Out] [Optional] [DefaultParameterValue(0)] ref int cbWndExtra);


        /// <summary>
        /// dwExStyle and dwStyle are required; Class, position, size, caption, parent, menu and
        /// lParam are optional.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809352)]
        int WindowCreate([In] [Out] ref eWindowStyleEx dwExStyle, [In] [Out] ref eWindowStyle dwStyle, [In] [Out] [Optional] [DefaultParameterValue(default(eWindowClass))] ref eWindowClass Class, [In] [Out] [Optional] [DefaultParameterValue(0)] ref int x, [In] [Out] [Optional] [DefaultParameterValue(0)] ref int y, [In] [Out] [Optional] [DefaultParameterValue(0)] ref int nWidth, [In] [Out] [Optional] [DefaultParameterValue(0)] ref int nHeight, [In] [Out] [Optional] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string sCaption, [In] [Out] [Optional] [DefaultParameterValue(0)] ref int hWndParent, [In] [Out] [Optional] [DefaultParameterValue(0)] ref int hMenu, [In] [Out] [Optional] [DefaultParameterValue(0)] ref int lParam);


        /// <summary>
        /// hWnd is passed by value here, unlike the ref arguments of the other members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809353)]
        bool WindowDestroy([In] int hWnd);
    }
#pragma warning restore 1591
}
