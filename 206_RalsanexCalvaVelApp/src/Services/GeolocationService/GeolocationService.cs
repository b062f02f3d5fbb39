/*
 * Wraps MAUI's static Geolocation behind IGeolocation so that callers use location through an
 * injected, replaceable instance. Each member forwards directly to the platform API, including
 * event add and remove, so listeners attach to the shared static events and foreground listening
 * state is app-wide.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui.Devices.Sensors;

namespace Ralsanex.CalvaVel.App.Services.GeolocationService
{
    [ExcludeFromCodeCoverage]
    public class GeolocationService : IGeolocation
    {
        public bool IsListeningForeground => Geolocation.IsListeningForeground;

        public bool IsEnabled => Geolocation.IsEnabled;

        public event EventHandler<GeolocationLocationChangedEventArgs> LocationChanged
        {
            add => Geolocation.LocationChanged += value;
            remove => Geolocation.LocationChanged -= value;
        }

        public event EventHandler<GeolocationListeningFailedEventArgs> ListeningFailed
        {
            add => Geolocation.ListeningFailed += value;
            remove => Geolocation.ListeningFailed -= value;
        }

        public Task<Location> GetLastKnownLocationAsync()
        {
            // May return a cached position and yields null when the platform has none.
            return Geolocation.GetLastKnownLocationAsync();
        }

        public Task<Location> GetLocationAsync()
        {
            // Uses the platform's default request settings.
            return Geolocation.GetLocationAsync();
        }

        public Task<Location> GetLocationAsync(GeolocationRequest request)
        {
            return Geolocation.GetLocationAsync(request);
        }

        public Task<Location> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken)
        {
            return Geolocation.GetLocationAsync(request, cancelToken);
        }

        public Task<bool> StartListeningForegroundAsync(GeolocationListeningRequest request)
        {
            // Returns whether listening started; LocationChanged fires only between this call and
            // StopListeningForeground, and ListeningFailed reports errors in between.
            return Geolocation.StartListeningForegroundAsync(request);
        }

        public void StopListeningForeground()
        {
            Geolocation.StopListeningForeground();
        }


    }
}
