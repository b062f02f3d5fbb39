using System;
using System.Diagnostics;
using System.IO;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// The on-screen keyboard of the unit (TouchIt under Program Files), shown while a text box
    /// has the focus. Nothing happens where it is not installed.
    /// </summary>
    public static class VirtualKeyboard
    {
        private static Process s_keyboard;

        public static void Show()
        {
            if (s_keyboard != null && !s_keyboard.HasExited)
                return;
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Chessware\\TouchIt\\TouchIt.exe");
            if (File.Exists(path))
                s_keyboard = Process.Start(path);
        }

        public static void Hide()
        {
            if (s_keyboard != null)
            {
                if (!s_keyboard.HasExited)
                    s_keyboard.CloseMainWindow();
                s_keyboard.Dispose();
                s_keyboard = null;
            }
        }
    }
}
