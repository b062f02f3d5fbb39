/*
 * Declares the creatable COM class for hooks, whose methods are virtual extern with InternalCall,
 * so the runtime forwards each call to the COM object. Creating an instance activates the coclass
 * by its Guid, and its members repeat those of _cHook with the same DispIds. Warning 1591, for
 * missing XML documentation, is suppressed for the whole file and restored after the namespace.
 */
#pragma warning disable 1591

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.UI.WinSubHook.Interop;

namespace Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop
{

    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so COM clients reach the object only
    /// through the interfaces it implements; FCanCreate marks the class as creatable.
    /// </summary>
    [Guid("E6BD58E5-C62E-40A8-B1A0-CA97E18E5791")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class cHookClass : _cHook, cHook
    {

        /// <summary>
        /// The method has no body because the COM object supplies the implementation; its DispId
        /// must match _cHook.Hook.
        /// </summary>
        [DispId(1610809355)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Hook([In] [Out] ref eHookType HookType, [In] [Out] [MarshalAs(UnmanagedType.Interface)] ref iHook Owner);


        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809356)]
        public virtual extern void UnHook();

        /// <summary>
        /// The eight getters keep the SpecialName and DispIds of _cHook, so they bind to the same
        /// accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1745027079)]
        [SpecialName]
        public virtual extern tCWPRETSTRUCT get_xCWPRETSTRUCT([In] int lParam);


        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [DispId(1745027078)]
        public virtual extern tCBT_CREATEWND get_xCBT_CREATEWND([In] int lParam);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [DispId(1745027077)]
        public virtual extern tCREATESTRUCT get_xCREATESTRUCT([In] int lParam);


        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [DispId(1745027076)]
        public virtual extern tDEBUGHOOKINFO get_xDEBUGSTRUCT([In] int lParam);


        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1745027075)]
        [SpecialName]
        public virtual extern tEVENTMSG get_xEVENTMSG([In] int lParam);


        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [DispId(1745027074)]
        public virtual extern tMSG get_xMSG([In] int lParam);


        [DispId(1745027073)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern tMOUSEHOOKSTRUCT get_xMOUSEHOOKSTRUCT([In] int lParam);


        [SpecialName]
        [DispId(1745027072)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern tRECT get_xRECT([In] int lParam);

    }
}

#pragma warning restore 1591
