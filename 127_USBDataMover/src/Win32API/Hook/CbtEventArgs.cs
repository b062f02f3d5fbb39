namespace USBDataMover.Win32API.Hook
{
    using System;
    using System.Text;

    /// <summary>
    /// Class CbtEventArgs
    /// </summary>
    public class CbtEventArgs : EventArgs
    {
        #region public member(s)
        /// <summary>
        /// Field wParam
        /// </summary>
        public IntPtr wParam;

        /// <summary>
        /// Field lParam
        /// </summary>
        public IntPtr lParam;

        /// <summary>
        /// Field className
        /// </summary>
        public String className;

        /// <summary>
        /// Field IsDialog
        /// </summary>
        public Boolean IsDialog;
        #endregion

        #region internal constructor(s)

        /// <summary>
        /// Constructor CbtEventArgs
        /// </summary>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>    
        internal CbtEventArgs(IntPtr wParam, IntPtr lParam)
        {
            this.wParam = wParam;
            this.lParam = lParam;
            StringBuilder sb = new StringBuilder();
            sb.Capacity = 256;
            // wParam is read as a window handle. Its class name is fetched into a 256-character
            // buffer, so longer names are cut short.
            USER32.GetClassName(wParam, sb, 256);
            className = sb.ToString();

            // "#32770" is the standard Windows dialog box class, so IsDialog marks message boxes
            // and common dialogs.
            IsDialog = (className == "#32770");
        }
        #endregion
    }

}
