/*
 * Starts an on-screen keyboard program from a fixed path under Program Files if that file exists,
 * and silently does nothing otherwise.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
   

namespace Ralsanex.Otdr.F200.UI
{
    static class KeyboardHelper
    {
        public static void OpenVirtualKeyboard()
        {
            string virtualKeboardPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Chessware\\TouchIt\\TouchIt.exe";
            if (File.Exists(virtualKeboardPath))
                Process.Start(virtualKeboardPath);
        }
    }

}
