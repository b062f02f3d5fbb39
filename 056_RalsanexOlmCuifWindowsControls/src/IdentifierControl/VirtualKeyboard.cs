/*
 * Drives an out-of-process on-screen keyboard through COM late binding, with static state shared
 * by every control. The first ShowKeyboard call resolves the ProgID, creates the COM object and
 * keeps it in touchItKBInstance; later show, hide and position calls invoke its methods by name
 * through reflection. A COMException drops the reference so that the next ShowKeyboard builds a
 * new object, and showKeyboard itself retries once straight away. Callers show the keyboard before
 * positioning it, because positioning and hiding do nothing while no object is held.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Drawing;


namespace Ralsanex.Olm.Cuif.Windows.Controls.IdentifierControl
{
    /// <summary>
    /// Virtual keyboard service provider.
    /// </summary>
    public class VirtualKeyboard
    {
        #region member instances

        #region constants

        private const int WM_KEYDOWN = 0x0100;
        private const int WM_CHAR = 0x0102;

        /// <summary>
        /// Sent as the first of the four SetBoundsPos values in place of the control's own left
        /// edge.
        /// </summary>
        private const int KEYBOARD_X_FIX_POSITION = 80; //fixed by the keyboeard
        private const int WM_QUERYENDSESSION = 0x0011;
        private const int WM_ENDSESSION = 0x0016;

        /// <summary>
        /// Number of pixels the bound rectangle is widened above the control's top and below its
        /// bottom.
        /// </summary>
        private const int SPACE_OFFSET = 10; 
        #endregion constants

        /// <summary>
        /// Late-bound keyboard object, or null before creation, after a COMException or after a
        /// session-end message; being static, every control drives the same keyboard.
        /// </summary>
        private static object touchItKBInstance;
        /// <summary>
        /// Set to true after a successful creation; nothing in this class resets it, so
        /// initKeyboard keeps returning true afterwards.
        /// </summary>
        private static bool isKeyboardClosed = false;
        private int  xKeyboardPosition;
        private int yKeyboardPosition;

        private Rectangle bounds;
        #endregion member instances


        #region member properties

        public int YKeyboardPosition
        {
            get { return yKeyboardPosition; }
            set { yKeyboardPosition = value; }
        }
        public int XKeyboardPosition
        {
            get { return xKeyboardPosition; }
            set { xKeyboardPosition = value; }
        }
        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }
       #endregion


        #region members methods
        /// <summary>
        /// Init keyboard native dll.
        /// </summary>
        private static bool initKeyboard()
        {
            Type t;
            try
            {
                // GetTypeFromProgID returns null when the ProgID is not registered, which skips
                // creation and leaves the instance null.
                t = Type.GetTypeFromProgID("TouchIt.Automation");
            }
            catch (NotImplementedException)
            {
                // Mono activates no COM server: the keyboard is absent, as when the ProgID is not registered.
                t = null;
            }

            if (t != null)
            {
                try
                {
                    touchItKBInstance = Activator.CreateInstance(t);
                    isKeyboardClosed = true;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    //keyboard doesn't exists
                    touchItKBInstance = null;
                }
            }
            // The callers shown here ignore this result and test touchItKBInstance instead.
            return isKeyboardClosed;
        }

        /// <summary>
        /// Assert that keyboard is initialized properly and open it.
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
                // The COM type has no compiled managed signature, so Show is called by name
                // through late binding.
                touchItKBInstance.GetType().InvokeMember(
                   "Show",
                   BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                   null, touchItKBInstance, null);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                //keyvoard doesn't exists anymore
                touchItKBInstance = null;
                //ReAttach to keyboard
                initKeyboard();
                // A single retry with the newly created object; if Show fails again the reference
                // is dropped and nothing appears until the next ShowKeyboard.
                if (touchItKBInstance != null)
                {
                    try
                    {
                        touchItKBInstance.GetType().InvokeMember(
                           "Show",
                           BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                           null, touchItKBInstance, null);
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
                touchItKBInstance.GetType().InvokeMember(
                   "Hide",
                   BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                   null, touchItKBInstance, null);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                //keyvoard doesn't exists anymore
                touchItKBInstance = null;
            }
        }
        
        /// <summary>
        /// Shows the keyboard.
        /// </summary>
        public static void ShowKeyboard()
        {
            //Open the keyboard or init the keyboard and open it.
            if (touchItKBInstance != null)
            {
                // openKeyboard repeats the null check, so both branches end in the same Show call
                // whenever an object exists.
                openKeyboard();
            }
            else
            {
                // When the ProgID is missing or creation throws a COMException the instance stays
                // null, and openKeyboard then does nothing.
                initKeyboard();
                openKeyboard();
            }
        }

        /// <summary>
        /// Hide keyboard.
        /// </summary>
        public static void HideKeyboard()
        {
            //Hide the keyboard
            if (touchItKBInstance != null)
            {
                // Hiding never creates the object; with no keyboard held this is a no-op.
                hideKeyboard();
            }
        }

        /// <summary>
        /// Position the keyboard.
        /// <param name="point">The position of the keyboard.</param>
        /// </summary>
        public static void SetKeyboardPosition(Point point)
        {
            // Does nothing until ShowKeyboard has created the object, which is why the controls
            // show the keyboard before placing it.
            if (touchItKBInstance != null)
            {
                try
                {
                    touchItKBInstance.GetType().InvokeMember(
                        "SetPos",
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                        null, touchItKBInstance, new object[] { point.X, point.Y });
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    //keyvoard doesn't exists anymore
                    touchItKBInstance = null;
                }
            }
        }

        /// <summary>
        /// Position the keyboard.
        /// <param name="screenBounds">The position of the bound keyboard.</param>
        /// </summary>
        public static void SetKeyboardBoundPosition(Rectangle screenBounds)
        {
            if (touchItKBInstance != null)
            {
                try
                {
                    // Example: a control whose screen rectangle has Top 300, Right 500 and Bottom
                    // 330 sends 80, 290, 500 and 340.
                    touchItKBInstance.GetType().InvokeMember(
                        "SetBoundsPos",
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod,
                        null, touchItKBInstance, new object[] 
                        { KEYBOARD_X_FIX_POSITION, (screenBounds.Top - SPACE_OFFSET), screenBounds.Right, (screenBounds.Bottom + SPACE_OFFSET)});
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    //keyvoard doesn't exists anymore
                    touchItKBInstance = null;
                }
            }
        }

        /// <summary>
        /// Kills the keyboard if it is an external keyboard.
        /// </summary>
        public static void KillKeyboard()
        {
            // Scans every running process and kills each one whose name starts with the keyboard's
            // prefix; the using block disposes every Process object, killed or not, and
            // touchItKBInstance is left unchanged.
            Process[] pss = Process.GetProcesses();
            foreach (Process p in pss)
            {
                using (p)
                {
                    if (p.ProcessName.StartsWith("TouchIt"))
                    {
                        p.Kill();
                    }
                }
            }
        }

        /// <summary>
        /// The controls pass every window message here; WM_QUERYENDSESSION or WM_ENDSESSION drops
        /// the COM reference, so later calls do nothing until ShowKeyboard creates a new object.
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
        #endregion members methods
    }
}
