/*
 * Wraps an optional on-screen keyboard reached through COM automation, with one shared instance
 * created on first use of Instance. Construction looks up the server by ProgID and creates it.
 * Only after that succeeds does it read the user's registry setting that decides whether Show and
 * Hide calls go through. Every call to the server is late-bound by method name through reflection,
 * and any COMException drops the server reference, so each later call silently does nothing. When
 * the server is absent or fails to start, the flag stays false and ShowKeyboard and HideKeyboard
 * do nothing.
 */
using Microsoft.Win32;
using System;
using System.Drawing;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    /// <summary>
    /// Utility class enabling the use of the touchit keyboard in kernos.
    /// </summary>
    internal class VirtualKeyboardHelper
    {
        const int WM_KEYDOWN = 0x0100;
        const int WM_CHAR = 0x0102;

        /// <summary>
        /// Holds the COM object; null means there is no keyboard server, and every method that
        /// calls the server checks this first.
        /// </summary>
        private object touchItKBInstance = null;
        private int xKeyboardPosition;
        private int yKeyboardPosition;
        const int KEYBOARD_X_FIX_POSITION = 22;

        const int WM_QUERYENDSESSION = 0x0011;
        const int WM_ENDSESSION = 0x0016;

        private bool showVirtualKeyboard;

        private Rectangle bounds;

        /// <summary>
        /// Created lazily by Instance and then reused for the life of the process.
        /// </summary>
        private static VirtualKeyboardHelper m_instance = null;
        public int YKeyboardPosition
        {
            set
            {
                yKeyboardPosition = value;
            }
            get
            {
                return yKeyboardPosition;
            }
        }
        public int XKeyboardPosition
        {
            set
            {
                xKeyboardPosition = value;
            }
            get
            {
                return xKeyboardPosition;
            }
        }
        public Rectangle Bounds
        {
            get
            {
                return bounds;
            }
            set
            {
                bounds = value;
            }
        }
        public VirtualKeyboardHelper()
        {
            initKeyboard();
        }

        private void initKeyboard()
        {
            Type oType;
            try
            {
                // GetTypeFromProgID returns null when the ProgID is not registered, which leaves
                // the instance null and the display flag at its default false.
                oType = Type.GetTypeFromProgID("TouchIt.Automation");
            }
            catch (NotImplementedException)
            {
                // Mono activates no COM server: the keyboard is absent, as when the ProgID is not registered.
                oType = null;
            }

            if (oType != null)
            {
                try
                {
                    // initShowVirtualKeyboard runs only after creation succeeds; if creation
                    // throws COMException it is skipped, so showVirtualKeyboard keeps its default
                    // false.
                    touchItKBInstance = Activator.CreateInstance(oType);
                    this.initShowVirtualKeyboard();
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    touchItKBInstance = null;
                }
            }
        }

        /// <summary>
        /// Reads the Keyboard value under the current user's key, and only the exact string "NONE"
        /// turns the keyboard off. A missing key or value enables it, since GetValue then returns
        /// null and null differs from "NONE". A value that is not a string fails the cast, and the
        /// catch also enables it.
        /// </summary>
        private void initShowVirtualKeyboard()
        {
            RegistryKey baseKey = Registry.CurrentUser;
            RegistryKey kernosSubKey = baseKey.OpenSubKey("Software\\Dorlerex\\Shell\\1.0");

            if (kernosSubKey != null)
            {
                try
                {
                    string virtualKeyboard = (string)kernosSubKey.GetValue("Keyboard");
                    showVirtualKeyboard = virtualKeyboard != "NONE";
                }
                catch (Exception)
                {
                    showVirtualKeyboard = true;
                }

                kernosSubKey.Close();
            }
            else
            {
                showVirtualKeyboard = true;
            }
        }

        public static VirtualKeyboardHelper Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new VirtualKeyboardHelper();
                }

                return m_instance;
            }
        }

        /// <summary>
        /// Showing needs both the registry flag, checked here, and a live server, checked by the
        /// null tests in openAndSetKeyboard and showKeyboard.
        /// </summary>
        public void ShowKeyboard()
        {
            if (this.showVirtualKeyboard)
            {
                openAndSetKeyboard();
            }
        }

        public void HideKeyboard()
        {
            if (this.showVirtualKeyboard)
            {
                hideKeyboard();
            }
        }

        private void openAndSetKeyboard()
        {
            if (touchItKBInstance != null)
            {
                //Open up the keyboard
                showKeyboard();
            }
        }

        private void showKeyboard()
        {
            if (touchItKBInstance != null)
            {
                try
                {
                    touchItKBInstance.GetType().InvokeMember("Show",
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, touchItKBInstance, null);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    // A failing call clears the reference for good, because nothing in this class
                    // recreates the server, so later Show, Hide and position calls become no-ops.
                    touchItKBInstance = null;
                }
            }
        }

        private void hideKeyboard()
        {
            if (touchItKBInstance != null)
            {
                try
                {
                    touchItKBInstance.GetType().InvokeMember("Hide",
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, touchItKBInstance, null);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    touchItKBInstance = null;
                }
            }
        }

        private void SetKeyboardPosition(Point point)
        {
            if (touchItKBInstance != null)
            {
                try
                {
                    // SetPos receives the point's X and Y as two separate arguments.
                    touchItKBInstance.GetType().InvokeMember("SetPos",
                            System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod, null, touchItKBInstance, new object[] {
                point.X, point.Y});
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    touchItKBInstance = null;
                }
            }
        }

        private void SetKeyboardBoundPosition(Rectangle screenBounds)
        {
            if (touchItKBInstance != null)
            {
                try
                {
                    // The first argument is the literal 22, equal to KEYBOARD_X_FIX_POSITION,
                    // while the other three come from screenBounds' Top, Right and Bottom.
                    touchItKBInstance.GetType().InvokeMember("SetBoundsPos",
                       System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod, null, touchItKBInstance, new object[] { 22, screenBounds.Top, screenBounds.Right, screenBounds.Bottom });
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    touchItKBInstance = null;
                }
            }
        }
    }
}
