/*
 * Exposes MAUI's static Connectivity through an injectable interface, forwarding network state,
 * connection profiles and change-event subscriptions directly to the platform object.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui.Networking;

namespace Ralsanex.CalvaVel.App.Services.ConnectivityService
{
    [ExcludeFromCodeCoverage]
    public class ConnectivityService : IConnectivityService
    {
        public NetworkAccess NetworkAccess => Connectivity.NetworkAccess;

        public IEnumerable<ConnectionProfile> ConnectionProfiles => Connectivity.ConnectionProfiles;

        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged
        {
            add => Connectivity.ConnectivityChanged += value;
            remove => Connectivity.ConnectivityChanged -= value;
        }

        /// <summary>
        /// True only for full Internet access; constrained, local-only or no access all return
        /// false.
        /// </summary>
        public bool InternetAccessAvailable() => NetworkAccess == NetworkAccess.Internet;


    }
}
