using System;

namespace Ralsanex.TestFlow.Utility.Network
{
    /// <summary>
    /// Raised when the station goes on line or off line.
    /// </summary>
    public class NetworkAvailabilityEventArgs : EventArgs
    {
        public NetworkAvailabilityEventArgs(bool isOnline)
        {
            IsOnline = isOnline;
        }

        public bool IsOnline { get; }
    }
}
