using System;

namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    /// <summary>
    /// Carries the new ECAutoRefreshTime of the project settings.
    /// </summary>
    public class ECAutoRefreshTimeChangedEventArgs : EventArgs
    {
        public ECAutoRefreshTimeChangedEventArgs(int value)
        {
            ECAutoRefreshTime = value;
        }

        public int ECAutoRefreshTime { get; }
    }
}
