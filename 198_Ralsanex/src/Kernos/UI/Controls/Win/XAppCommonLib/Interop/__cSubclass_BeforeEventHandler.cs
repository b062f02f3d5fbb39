/*
 * Delegate type for handlers of the Before notification; its ref bHandled, lReturn, wParam and
 * lParam let a handler write values back.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.UI.WinSubHook.Interop;

namespace Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop
{
#pragma warning disable 1591

    [ComVisible(false)]
    public delegate void __cSubclass_BeforeEventHandler([In] [Out] ref bool bHandled, [In] [Out] ref int lReturn, [In] int hWnd, [In] eMsg uMsg, [In] [Out] ref int wParam, [In] [Out] ref int lParam);
}
