using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
    /// <summary>
    /// Wrapper to allow SendInput to be used from managed code.
    /// </summary>
    class SendInputWrapper
    {
        /// <summary>
        /// Set if an event has occured from the mouse.
        /// </summary>
        const int INPUT_MOUSE = 0;

        /// <summary>
        /// Set if an event has occured form the keyboard.
        /// </summary>
        const int INPUT_KEYBOARD = 1;

        /// <summary>
        /// Set if an event has occured from hardware which can't be described by MOUSEINPUT or KEYBOARD_INPUT.
        /// </summary>
        const int INPUT_HARDWARE = 2;

        /// <summary>
        /// Set if the key is an extended key.
        /// </summary>
        const uint KEYEVENTF_EXTENDEDKEY = 0x0001;

        /// <summary>
        /// Set if the key is being released.
        /// </summary>
        const uint KEYEVENTF_KEYUP = 0x0002;

        /// <summary>
        /// Set if the key is going to be send as a Unicode character.
        /// </summary>
        const uint KEYEVENTF_UNICODE = 0x0004;

        /// <summary>
        /// Specifies the scan code if set. Otherwise, wVk specifies the virtual key code. 
        /// </summary>
        const uint KEYEVENTF_SCANCODE = 0x00000008;

        /// <summary>
        /// Specifies XBUTTON1 if mouseData is set to XBUTTON.
        /// </summary>
        const uint XBUTTON1 = 0x0001;

        /// <summary>
        /// Specifies XBUTTON2 if mouseData is set to XBUTTON.
        /// </summary>
        const uint XBUTTON2 = 0x0002;

        /// <summary>
        /// Movement occured.
        /// </summary>
        const uint MOUSEEVENTF_MOVE = 0x0001;

        /// <summary>
        /// Left button down.
        /// </summary>
        const uint MOUSEEVENTF_LEFTDOWN = 0x0002;

        /// <summary>
        /// Left button up.
        /// </summary>
        const uint MOUSEEVENTF_LEFTUP = 0x0004;

        /// <summary>
        /// Right button down.
        /// </summary>
        const uint MOUSEEVENTF_RIGHTDOWN = 0x0008;

        /// <summary>
        /// Right button up.
        /// </summary>
        const uint MOUSEEVENTF_RIGHTUP = 0x0010;

        /// <summary>
        /// Middle button down.
        /// </summary>
        const uint MOUSEEVENTF_MIDDLEDOWN = 0x0020;

        /// <summary>
        /// Middle button up.
        /// </summary>
        const uint MOUSEEVENTF_MIDDLEUP = 0x0040;

        /// <summary>
        /// X button down.
        /// </summary>
        const uint MOUSEEVENTF_XDOWN = 0x0080;

        /// <summary>
        /// X button up.
        /// </summary>
        const uint MOUSEEVENTF_XUP = 0x0100;

        /// <summary>
        /// Wheel was moved.
        /// </summary>
        const uint MOUSEEVENTF_WHEEL = 0x0800;

        /// <summary>
        /// Virtual desktop is mapped.
        /// </summary>
        const uint MOUSEEVENTF_VIRTUALDESK = 0x4000;

        /// <summary>
        /// Absolute position.
        /// </summary>
        const uint MOUSEEVENTF_ABSOLUTE = 0x8000;

        /// <summary>
        /// Retrieves the extra message information for the current thread.
        /// </summary>
        /// <returns></returns>
        [DllImport("user32.dll")]
        static extern IntPtr GetMessageExtraInfo();

        /// <summary>
        /// Synthesizes keystrokes, mouse motions, and button clicks.
        /// </summary>
        /// <param name="nInputs"></param>
        /// <param name="pInputs"></param>
        /// <param name="cbSize"></param>
        /// <returns></returns>
        [DllImport("user32.dll", SetLastError = true)]
        static extern uint SendInput(uint nInputs, ref INPUT pInputs, int cbSize);

        /// <summary>
        /// Send a key to thr currently focused window.
        /// </summary>
        /// <param name="keyCode">Specifies the key to send.</param>
        public static void SendKey(VK keyCode)
        {
            // One keyboard INPUT record is sent to whichever window currently has keyboard focus,
            // not to a particular control.
            INPUT input = new INPUT();
            input.type = INPUT_KEYBOARD;
            input.mkhi.hi.uMsg = 0;
            input.mkhi.hi.wParamH = 0;
            input.mkhi.hi.wParamL = 0;
            input.mkhi.mi.dwExtraInfo = IntPtr.Zero;
            input.mkhi.mi.dwFlags = 0;
            input.mkhi.mi.dx = 0;
            input.mkhi.mi.dy = 0;
            input.mkhi.mi.mouseData = 0;
            input.mkhi.mi.time = 0;
            input.mkhi.ki.dwExtraInfo = IntPtr.Zero;
            input.mkhi.ki.wScan = 0;
            input.mkhi.ki.time = 0;
            // With dwFlags at 0, this is a key-down event whose key is given by wVk as a
            // virtual-key code, not as a scan code or Unicode character.
            input.mkhi.ki.dwFlags = 0;
            // The VK value is cast down to 16 bits to fit the wVk field.
            input.mkhi.ki.wVk = (ushort)keyCode;
            // cbSize must equal the size of one INPUT record, otherwise SendInput rejects the
            // call. The count of 1 matches the single record passed by reference.
            SendInput(1, ref input, Marshal.SizeOf(input));
        }
    }
}
