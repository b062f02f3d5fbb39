/*
 * Drives an external on-screen keyboard through a COM automation object created from a ProgID and
 * held in one static field that every caller shares. ShowKeyboard creates the object on demand and
 * calls its Show method by late binding. The hide, position and bounds calls do nothing until that
 * object exists. A COMException from any call clears the field, so the next ShowKeyboard builds a
 * new object. KillKeyboard ends matching processes by name, and HandleWinMessages drops the object
 * when the session ends.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Reflection;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    public class VirtualKeyboard
    {
        const int WM_KEYDOWN = 0x100;
        const int WM_CHAR = 0x0102;
        /// <summary>
        /// Left edge sent to SetBoundsPos, whatever the left edge of the given rectangle is.
        /// </summary>
        const int KEYBOARD_X_FIX_POSITION = 80;
        /// <summary>
        /// Pixels added above and below the bounds: a rectangle with Top 200 and Bottom 400 is sent
        /// with top 190 and bottom 410.
        /// </summary>
        const int SPACE_OFFSET = 10;
        /// <summary>
        /// Becomes true after the first successful creation and is never set back to false here, so
        /// initKeyboard's result reports any past success, not only this call.
        /// </summary>
        private static Boolean isKeyboardClosed = false;

        /// <summary>
        /// Windows session-end messages, used only to drop the automation object.
        /// </summary>
        const int WM_QUERYENDSESSION = 0x0011;
        const int WM_ENDSESSION = 0x0016;

        /// <summary>
        /// Null means no usable keyboard object; every public call checks this first.
        /// </summary>
        private static object touchItKBInstance;
        private int xKeyboardPosition;
        private int yKeyboardPosition;
        private Rectangle bounds;

        public int YKeyboardPosition { get { return yKeyboardPosition; } set { yKeyboardPosition = value; } }
        public int XKeyboardPosition { get { return xKeyboardPosition; } set { xKeyboardPosition = value; } }
        public Rectangle Bounds { get { return bounds; } set { bounds = value; } }

        /// <summary>
        /// If the ProgID is not registered, the type is null and the field keeps its current value.
        /// </summary>
        private static bool initKeyboard()
        {
            //IF WE FIND TOUCHIT:
            Type s = Type.GetTypeFromProgID("TouchIt.Automation");
            if (s != null)
            {
                //WE INITIATE TOUCHIT AS AN OBJECT:                    
                try
                {
                    touchItKBInstance = Activator.CreateInstance(s);
                    isKeyboardClosed = true;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    touchItKBInstance = null;
                }
            }

            return isKeyboardClosed;
        }

        /// <summary>
        /// The null guard makes this a no-op when creation failed.
        /// </summary>
        private static void openKeyboard()
        {
            if (touchItKBInstance != null)
            {
                showKeyboard();
            }
        }

        private static void showKeyboard()
        {
            try
            {
                touchItKBInstance.GetType().InvokeMember("Show", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, touchItKBInstance, null);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                // A dead automation object is dropped and recreated, and the keyboard is shown
                // again in this call.
                touchItKBInstance = null;
                // The retry happens only once; a second failure below leaves the field null until
                // the next ShowKeyboard.
                initKeyboard();
                if (touchItKBInstance != null)
                {
                    try
                    {
                        touchItKBInstance.GetType().InvokeMember("Show", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, touchItKBInstance, null);
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                        touchItKBInstance = null;
                    }
                }
            }
        }

        private static void hideKeyboard()
        {
            try
            {
                // Reached only through HideKeyboard, which has already checked for null.
                touchItKBInstance.GetType().InvokeMember("Hide", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, touchItKBInstance, null);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                touchItKBInstance = null;
            }
        }

        public static void ShowKeyboard()
        {
            if (touchItKBInstance != null)
            {
                openKeyboard();
            }
            else
            {
                // If creation fails, openKeyboard finds null and nothing is shown.
                initKeyboard();
                openKeyboard();
            }
        }

        public static void HideKeyboard()
        {
            if (touchItKBInstance != null)
            {
                hideKeyboard();
            }
        }

        public static void SetKeyboardPosition(Point point)
        {
            if (touchItKBInstance != null)
                try
                {
                    // The point's X and Y are passed as two separate arguments.
                    touchItKBInstance.GetType().InvokeMember("SetPos", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, touchItKBInstance, new object[] { point.X, point.Y });
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    touchItKBInstance = null;
                }            
        }

        public static void SetKeyboardBoundPosition(Rectangle screenBounds)
        {
            if (touchItKBInstance != null)
                try
                {
                    // Arguments are left, top, right and bottom, using the constants above.
                    touchItKBInstance.GetType().InvokeMember("SetBoundsPos", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, touchItKBInstance, new object[] { KEYBOARD_X_FIX_POSITION, screenBounds.Top - SPACE_OFFSET, screenBounds.Right, screenBounds.Bottom + SPACE_OFFSET });
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    touchItKBInstance = null;
                }
        }

        /// <summary>
        /// Prefix match on the process name is case-sensitive; the static field is left as it is.
        /// </summary>
        public static void KillKeyboard()
        {
            //If TouchIt is on, we end him!
            foreach (Process currentProc in Process.GetProcesses())
            {
                // Disposes each Process handle, including the ones that do not match.
                using (currentProc)
                {
                    if (currentProc.ProcessName.StartsWith("TouchIt"))
                    {
                        currentProc.Kill();
                    }
                }
            }
        }

        /// <summary>
        /// Either session-end message clears the field without calling Hide; other messages are
        /// ignored.
        /// </summary>
        public static void HandleWinMessages(Message message)
        {
            if (touchItKBInstance != null)
            {
                if (message.Msg == WM_QUERYENDSESSION)
                {
                    touchItKBInstance = null;
                }
                else if (message.Msg == WM_ENDSESSION)
                {
                    touchItKBInstance = null;
                }
            }
        } 
    }
}
