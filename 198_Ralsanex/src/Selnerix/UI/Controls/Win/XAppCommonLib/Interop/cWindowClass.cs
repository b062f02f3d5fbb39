/*
 * Declares a managed wrapper for a COM window-helper class, with no managed method bodies. Each
 * method is an extern InternalCall stub, so the runtime forwards the call to the COM object
 * through the _cWindow and cWindow interfaces, using the DispId shown. Almost every parameter is
 * ref with In and Out, so the COM side may write new values back into the caller's variables.
 */
namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
    using Ralsanex.Kernos.UI.WinSubHook.Interop;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop;

    /// <summary>
    /// ComImport with this Guid makes `new cWindowClass()` create the COM object registered under
    /// that CLSID. ClassInterfaceType.None means no class interface is generated, so calls go
    /// through the implemented interfaces.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComConversionLoss, Guid("7CF20163-3AF5-4C6E-BBB2-342BA1B54567"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class cWindowClass : _cWindow, cWindow
    {
        [DispId(1610809348), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddMsg([In, Out] ref eMsg uMsg);
        /// <summary>
        /// lParam is marshalled as a VARIANT because object is paired with UnmanagedType.Struct, so
        /// values of varying types can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809349)]
        public virtual extern int CallDefWndProc([In, Out] ref int hWnd, [In, Out] ref eMsg uMsg, [In, Out] ref int wParam, [MarshalAs(UnmanagedType.Struct), In, Out] ref object lParam);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809350)]
        public virtual extern void DelMsg([In, Out] ref eMsg uMsg, [In, Out] ref eMsgWhen When);
        /// <summary>
        /// The defaults, such as 0xffffff for colBackground and 0 for the handles and extra byte
        /// counts, take effect only when the caller omits those arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809351)]
        public virtual extern bool WindowClassRegister([MarshalAs(UnmanagedType.BStr), In, Out] ref string sClass, [Optional, DefaultParameterValue(0xffffff), In, Out] ref int colBackground, [Optional, DefaultParameterValue((eClassStyle)0), In, Out] ref eClassStyle style, [DefaultParameterValue(0), Optional, In, Out] ref int hCursor, [Optional, In, Out, DefaultParameterValue(0)] ref int hIcon, [Optional, DefaultParameterValue(0), In, Out] ref int hIconSm, [Optional, DefaultParameterValue(0), In, Out] ref int cbClassExtra, [Optional, DefaultParameterValue(0), In, Out] ref int cbWndExtra);
        /// <summary>
        /// Window and menu handles, and the return value, are 32-bit int here.
        /// </summary>
        [DispId(1610809352), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int WindowCreate([In, Out] ref eWindowStyleEx dwExStyle, [In, Out] ref eWindowStyle dwStyle, [DefaultParameterValue((eWindowClass)0), In, Out, Optional] ref eWindowClass Class, [Optional, DefaultParameterValue(0), In, Out] ref int x, [In, Out, Optional, DefaultParameterValue(0)] ref int y, [Optional, DefaultParameterValue(0), In, Out] ref int nWidth, [DefaultParameterValue(0), In, Out, Optional] ref int nHeight, [MarshalAs(UnmanagedType.BStr), Optional, In, Out, DefaultParameterValue("")] ref string sCaption, [DefaultParameterValue(0), Optional, In, Out] ref int hWndParent, [Optional, DefaultParameterValue(0), In, Out] ref int hMenu, [Optional, DefaultParameterValue(0), In, Out] ref int lParam);
        /// <summary>
        /// Unlike the other methods, hWnd is passed by value and input-only.
        /// </summary>
        [DispId(1610809353), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool WindowDestroy([In] int hWnd);
    }
}
