using System;

namespace Ralsanex.Selnerix.IO.DataConverter
{
    /// <summary>
    /// IAction interface.
    /// </summary>
    public interface IAction
    {
        /// <summary>
        /// Convert.
        /// </summary>
        void Convert();

        /// <summary>
        /// ConversionInProgress.
        /// </summary>
        bool ConversionInProgress
        {
            // Read-only for the screen's users; only the implementing screen sets whether a
            // conversion is running.
            get;
        }

        /// <summary>
        /// Refresh DisplayListControl.
        /// </summary>
        void RefreshDisplayListControl();
    }
}
