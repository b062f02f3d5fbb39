using System;
using System.Net.NetworkInformation;

namespace Ralsanex.TestFlow.Utility.Network
{
    /// <summary>
    /// The station's network availability, followed through the system's network change notifications.
    /// </summary>
    public sealed class NetworkAvailabilityHandler : INetworkAvailabilityHandler
    {
        private static readonly Lazy<NetworkAvailabilityHandler> instance = new Lazy<NetworkAvailabilityHandler>(() => new NetworkAvailabilityHandler());

        private NetworkAvailabilityHandler()
        {
            IsOnline = NetworkInterface.GetIsNetworkAvailable();
            NetworkChange.NetworkAvailabilityChanged += (sender, e) =>
            {
                IsOnline = e.IsAvailable;
                NetworkAvailabilityChanged?.Invoke(this, new NetworkAvailabilityEventArgs(e.IsAvailable));
            };
        }

        public static NetworkAvailabilityHandler Instance => instance.Value;

        public bool IsOnline { get; private set; }

        public event EventHandler<NetworkAvailabilityEventArgs> NetworkAvailabilityChanged;
    }
}
