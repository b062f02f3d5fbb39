/*
 * Declares the dual COM interface of a hook object as managed methods, so each call goes through
 * the runtime to the COM object and never to managed code. Hook passes an eHookType and an iHook
 * owner by reference, and UnHook takes no arguments. Eight SpecialName getters each map an int
 * lParam to one structure type from the WinSubHook interop namespace.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.UI.WinSubHook.Interop;

namespace Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop
{
    /// <summary>
    /// For a ComImport interface the Guid is the interface ID the runtime asks the COM object for,
    /// so changing it breaks every cast to this interface.
    /// </summary>
    [ComImport]
    [Guid("62CB8F13-FF75-4E32-87C2-16B3A98B9598")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _cHook
    {
        /// <summary>
        /// Declaration order fixes the vtable slots of this dual interface, so reordering or
        /// removing a member shifts every later slot; the DispIds serve late-bound calls.
        /// </summary>
        [DispId(1610809355)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Hook([In] [Out] ref eHookType HookType, [In] [Out] [MarshalAs(UnmanagedType.Interface)] ref iHook Owner);

        [DispId(1610809356)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnHook();

        /// <summary>
        /// SpecialName with the get_ prefix marks these as getters of indexed properties that take
        /// an lParam argument.
        /// </summary>
        [DispId(1745027079)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        tCWPRETSTRUCT get_xCWPRETSTRUCT([In] int lParam);

        [DispId(1745027078)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        tCBT_CREATEWND get_xCBT_CREATEWND([In] int lParam);

        [DispId(1745027077)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        tCREATESTRUCT get_xCREATESTRUCT([In] int lParam);

        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1745027076)]
        tDEBUGHOOKINFO get_xDEBUGSTRUCT([In] int lParam);

        [DispId(1745027075)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        tEVENTMSG get_xEVENTMSG([In] int lParam);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1745027074)]
        tMSG get_xMSG([In] int lParam);

        [DispId(1745027073)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        tMOUSEHOOKSTRUCT get_xMOUSEHOOKSTRUCT([In] int lParam);

        [DispId(1745027072)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        tRECT get_xRECT([In] int lParam);
    }
}
