// Stand-in for Xam.Plugin.Geolocator (not served): the geolocator contract and the plugin's entry
// point. This machine has no GPS receiver: the position is the one given as "latitude,longitude" in
// the environment variable GEOLOCATOR_POSITION, and without it no position is known.
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public Position()
        {
        }

        public Position(double latitude, double longitude)
        {
            Timestamp = DateTimeOffset.UtcNow;
            Latitude = latitude;
            Longitude = longitude;
        }

        public DateTimeOffset Timestamp { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public interface IGeolocator
    {
        bool IsListening { get; }
        Task<Position> GetLastKnownLocationAsync();
        Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false);
        Task<bool> StartListeningAsync(TimeSpan minimumTime, double minimumDistance, bool includeHeading = false);
        Task<bool> StopListeningAsync();
    }
}

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        public static IGeolocator Current { get; } = new EnvironmentGeolocator();

        private sealed class EnvironmentGeolocator : IGeolocator
        {
            private Position lastPosition;

            public bool IsListening { get; private set; }

            public Task<Position> GetLastKnownLocationAsync() => Task.FromResult(lastPosition);

            public Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false)
            {
                token?.ThrowIfCancellationRequested();
                var text = Environment.GetEnvironmentVariable("GEOLOCATOR_POSITION");
                var parts = text?.Split(',');
                if (parts == null || parts.Length != 2
                    || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude)
                    || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude))
                    throw new InvalidOperationException("No position: GEOLOCATOR_POSITION is not set to \"latitude,longitude\".");
                lastPosition = new Position(latitude, longitude);
                return Task.FromResult(lastPosition);
            }

            public Task<bool> StartListeningAsync(TimeSpan minimumTime, double minimumDistance, bool includeHeading = false)
            {
                IsListening = true;
                return Task.FromResult(true);
            }

            public Task<bool> StopListeningAsync()
            {
                IsListening = false;
                return Task.FromResult(true);
            }
        }
    }
}
