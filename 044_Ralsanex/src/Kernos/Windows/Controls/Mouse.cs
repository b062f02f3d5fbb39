/*
 * Simulates keyboard and left-button input on a Windows Forms control by sending window messages
 * synchronously to its handle through SendMessage. Each helper sends the raw message sequence for
 * one action: space key down or up, button down, up, click or double-click. Mouse messages carry
 * zero for wParam and lParam, so the reported position is client point (0,0) with no modifier
 * keys.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Windows.Controls
{
  public class Mouse
  {
    #region Constants

    private const int WM_LBUTTONDOWN = 0x201;
    private const int WM_LBUTTONUP = 0x202;
    private const int WM_LBUTTONDBLCLK = 0x203;
    private const int WM_MOUSEMOVE = 0x200;
    private const int WM_KEYDOWN = 0x100;
    private const int WM_KEYUP = 0x101;
    private const uint MouseEventLeftDown = 0x0002;
    private const uint MouseEventLeftUp = 0x0004;
    #endregion

    [DllImport("user32.dll")]
    private static extern void mouse_event(uint dwFlags, uint dx, uint dy, uint dwData, IntPtr dwExtraInfo);

    [DllImport("user32.dll", CharSet=CharSet.Auto)]     
    private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

    public static void SendSpaceKeyDown(System.Windows.Forms.Control control)
    {
      // wParam 32 is the virtual-key code of the space bar; lParam 0 leaves the repeat count and
      // scan code at zero.
      SendMessage(control.Handle, WM_KEYDOWN, 32, 0);
    }

    public static void SendSpaceKeyUp(System.Windows.Forms.Control control)
    {
      SendMessage(control.Handle, WM_KEYUP, 32, 0);
    }

    public static void SendMouseDown(System.Windows.Forms.Control control)
    {
      // The control receives a pointer move at (0,0) before the button press.
      SendMessage(control.Handle, WM_MOUSEMOVE, 0, 0);
      SendMessage(control.Handle, WM_LBUTTONDOWN, 0, 0);
    }

    public static void SendMouseUp(System.Windows.Forms.Control control)
    {
      SendMessage(control.Handle, WM_LBUTTONUP, 0, 0);
    }

    public static void SendClick(System.Windows.Forms.Control control)
    {
      SendMessage(control.Handle, WM_LBUTTONDOWN, 0, 0);
      SendMessage(control.Handle, WM_LBUTTONUP, 0, 0);
    }
    public static void SendDoubleClick(System.Windows.Forms.Control control)
    {
      // A press and release, then a double-click press and release, go out back to back, all at client point (0,0).
      SendMessage(control.Handle, WM_LBUTTONDOWN, 0, 0);
      SendMessage(control.Handle, WM_LBUTTONUP, 0, 0);
      SendMessage(control.Handle, WM_LBUTTONDBLCLK, 0, 0);
      SendMessage(control.Handle, WM_LBUTTONUP, 0, 0);
    }
  }
}
