/*
 * Carries a hook callback's code, wParam and lParam as public fields, set once by an internal
 * constructor.
 */
using System;

namespace USBDataMover.Win32API.Hook
{
    public class HookEventArgs : EventArgs
    {
        #region public member(s)
        public int code;
        public IntPtr wParam;
        public IntPtr lParam;
        #endregion
        #region internal constructor(s)
        /// <summary>
        /// Internal, so only this assembly creates these arguments.
        /// </summary>
        internal HookEventArgs(int code, IntPtr wParam, IntPtr lParam)
        {
            this.code = code;
            this.wParam = wParam;
            this.lParam = lParam;
        }
        #endregion
    }
}
