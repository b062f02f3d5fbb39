/*
 * Declares the creatable COM class for subclassing. It implements _cSubclass for control,
 * iSubclass, and the __cSubclass event interface named in ComSourceInterfaces. Every method is
 * extern, and the runtime forwards each call to the COM object.
 */
#pragma warning disable 1591

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.UI.WinSubHook.Interop;

namespace Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop
{
    [Guid("AD979828-B089-4E84-803B-095EF83283D3")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop.__cSubclass\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class cSubclassClass : _cSubclass, cSubclass, __cSubclass_Event, iSubclass
    {

        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AddMsg([In] [Out] ref eMsg uMsg, [In] [Out] ref eMsgWhen When);


        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809348)]
        public virtual extern int CallOrigWndProc([In] eMsg uMsg, [In] int wParam, [In] int lParam);


        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809349)]
        public virtual extern void DelMsg([In] [Out] ref eMsg uMsg, [In] [Out] ref eMsgWhen When);


        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809350)]
        public virtual extern void Subclass([In] [Out] ref int hWnd, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Interface)] ref iSubclass Owner);


        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void UnSubclass();


        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void After([In] [Out] ref int lReturn, [In] int hwnd, [In] eMsg uMsg, [In] int wParam, [In] int lParam);


        /// <summary>
        /// Before passes every argument by reference, so changes the COM object makes, including to
        /// bHandled and lReturn, come back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Before([In] [Out] ref bool bHandled, [In] [Out] ref int lReturn, [In] [Out] ref int hwnd, [In] [Out] ref Ralsanex.Kernos.UI.WinSubHook.Interop.eMsg uMsg, [In] [Out] ref int wParam, [In] [Out] ref int lParam);

    }

}

#pragma warning restore 1591
