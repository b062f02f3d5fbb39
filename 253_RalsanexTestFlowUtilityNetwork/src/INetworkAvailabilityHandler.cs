using System;

namespace Ralsanex.TestFlow.Utility.Network
{
    /// <summary>
    /// Tells whether the station is on line, and when that changes.
    /// </summary>
    public interface INetworkAvailabilityHandler
    {
        bool IsOnline { get; }

        event EventHandler<NetworkAvailabilityEventArgs> NetworkAvailabilityChanged;
    }
}
