using System;

namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    /// <summary>
    /// Carries the new ECAutoRefreshEnable of the project settings.
    /// </summary>
    public class ECAutoRefreshEnableChangedEventArgs : EventArgs
    {
        public ECAutoRefreshEnableChangedEventArgs(bool value)
        {
            ECAutoRefreshEnable = value;
        }

        public bool ECAutoRefreshEnable { get; }
    }
}
