using Microsoft.Maui.Networking;

namespace Ralsanex.CalvaVel.App.Services.ConnectivityService;

/// <summary>
/// Wraps MAUI connectivity so it can be mocked in tests.
/// </summary>
public interface IConnectivityService
{
    /// <summary>
    /// Gets the current network access for the application.
    /// </summary>
    public NetworkAccess NetworkAccess { get; }

    /// <summary>
    /// Gets the connection profiles for the current network connection.
    /// </summary>
    public IEnumerable<ConnectionProfile> ConnectionProfiles { get; }

    /// <summary>
    /// Monitor for changes to the current connectivity state.
    /// </summary>
    /// <remarks>Remember to unsubscribe to this event when done to avoid memory leaks.</remarks>
    event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

    /// <summary>
    /// Returns true if there is internet access to reach the rest of the
    /// Fiber suite. Returns false otherwise.
    /// </summary>
    public bool InternetAccessAvailable();
}
