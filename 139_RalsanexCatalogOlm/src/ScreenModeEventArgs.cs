/*
 * Event data carrying one boolean screen mode flag, fixed at construction.
 */
using System;

namespace Ralsanex.Catalog.Olm
{
    public class ScreenModeEventArgs : System.EventArgs
    {
        public ScreenModeEventArgs(bool screenMode)
        {
            ScreenMode = screenMode;
        }

        public bool ScreenMode { get; private set; }
    }
}
