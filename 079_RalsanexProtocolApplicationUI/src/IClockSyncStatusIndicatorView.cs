using System;
using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Interface for the ClockSync status indicator
    /// </summary>
    public interface IClockSyncStatusIndicatorView : IApplicationViewContent
    {
        #region IClockSyncStatusIndicator Members

        /// <summary>
        /// Assigns the clockSync indicator icon
        /// </summary>
        Image ClockSyncIndicatorIcon { set; }

        /// <summary>
        /// Sets the clockSync mode
        /// </summary>
        String ClockSyncMode { set; }

        #endregion
    }
}
