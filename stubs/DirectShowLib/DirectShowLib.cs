// Stand-in for DirectShowLib, the managed DirectShow wrapper: the graph event interface, its event codes
// and the HRESULT check that the fiber scope (073) uses. No DirectShow graph exists here; the capture
// stand-in (Ralsanex.DirectShow.Capture) implements IMediaEventEx with its own event queue.
using System;
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    /// <summary>
    /// Filter graph event codes.
    /// </summary>
    public enum EventCode
    {
        Complete = 0x01,
        ErrorAbort = 0x03,
        DeviceLost = 0x1f
    }

    /// <summary>
    /// The filter graph's event queue, signalled to a window.
    /// </summary>
    public interface IMediaEventEx
    {
        int GetEvent(out EventCode lEventCode, out IntPtr lParam1, out IntPtr lParam2, int msTimeout);

        int FreeEventParams(EventCode lEvCode, IntPtr lParam1, IntPtr lParam2);

        int SetNotifyWindow(IntPtr hwnd, int lMsg, IntPtr lInstanceData);
    }

    /// <summary>
    /// HRESULT helpers.
    /// </summary>
    public static class DsError
    {
        /// <summary>
        /// Throws the exception of a failed HRESULT (negative); does nothing for a success.
        /// </summary>
        public static void ThrowExceptionForHR(int hr)
        {
            if (hr < 0)
                Marshal.ThrowExceptionForHR(hr);
        }
    }
}
