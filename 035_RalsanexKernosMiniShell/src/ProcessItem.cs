/*
 * Immutable pairing of a window handle with its title; ToString returns the title, so a list or
 * combo box holding these items shows the title text.
 */
using System;

namespace Ralsanex.Kernos.MiniShell
{
    public class ProcessItem
    {
        private readonly IntPtr hwnd;
        private readonly string windowTitle;
        public ProcessItem(IntPtr hwnd, string windowTitle)
        {
            this.hwnd = hwnd;
            this.windowTitle = windowTitle;
        }

        public IntPtr Handle { get { return hwnd; } }

        public string WindowTitle
        {
            get { return windowTitle; }
        }

        public override string ToString()
        {
            return windowTitle;
        }
    }
}
