using System;

namespace Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs
{
    /// <summary>
    /// Says that the auto-refresh folder or its interval (milliseconds) changed.
    /// </summary>
    public class AutoRefreshEventArgs : EventArgs
    {
        public bool IsPathChanged { get; set; }
        public int Interval { get; set; }
    }
}
