/*
 * Declares the two COM interfaces behind subclassing. __cSubclass is a pure dispinterface whose
 * After and Before methods each receive a window handle, an eMsg and its wParam and lParam.
 * _cSubclass is the dual interface for adding and deleting messages with an eMsgWhen, calling
 * CallOrigWndProc, and attaching or detaching a window. The delegate types in this namespace
 * mirror the __cSubclass parameter lists.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.UI.WinSubHook.Interop;

namespace Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop
{
#pragma warning disable 1591

    /// <summary>
    /// InterfaceIsIDispatch means calls go through IDispatch::Invoke by DispId, so DispIds 1 and 2
    /// decide which method is reached, not declaration order.
    /// </summary>
    [ComImport]
    [Guid("61B7AF22-ABBA-4D88-AE39-D49547D07410")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface __cSubclass
    {

        /// <summary>
        /// The ref parameters are marshaled in both directions, so values the receiver changes come
        /// back to the caller.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void After([In] [Out] ref int lReturn, [In] int hWnd, [In] eMsg uMsg, [In] [Out] ref int wParam, [In] [Out] ref int lParam);


        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Before([In] [Out] ref bool bHandled, [In] [Out] ref int lReturn, [In] int hWnd, [In] eMsg uMsg, [In] [Out] ref int wParam, [In] [Out] ref int lParam);

    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("53EC6F67-0F79-47F4-B2A6-0E3A079132B1")]
    public interface _cSubclass
    {

        /// <summary>
        /// No InterfaceType is given, so this interface is dual and its members must keep their
        /// declaration order because that order fixes the vtable slots.
        /// </summary>
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void AddMsg([In] [Out] ref eMsg uMsg, [In] [Out] ref eMsgWhen When);

        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int CallOrigWndProc([In] eMsg uMsg, [In] int wParam, [In] int lParam);


        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DelMsg([In] [Out] ref eMsg uMsg, [In] [Out] ref eMsgWhen When);


        /// <summary>
        /// Owner is Optional and typed iSubclass, an interface that cSubclassClass also implements.
        /// </summary>
        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Subclass([In] [Out] ref int hWnd, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Interface)] ref iSubclass Owner);


        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void UnSubclass();

    }

#pragma warning restore 1591

}
