/*
 * Wraps a Plugin.Geolocator IGeolocator and catches the exceptions its calls throw: each message
 * is written to the console and the caller gets false or null instead. GetGeolocation first asks
 * the permitter for when-in-use location permission. It then accepts the cached last-known
 * position if its timestamp lies within maximumTime of the given timestamp, and only otherwise
 * requests a fresh fix. A missing or out-of-window fix yields null. Subclasses can change how
 * stopping is attempted.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Ralsanex.Common.Permissions;
using Plugin.Geolocator.Abstractions;

namespace Ralsanex.Common.GeolocationUtil
{
    public class GeolocationListener : IGeolocationListener
    {
        /// <summary>
        /// Protected so that subclasses overriding TryStopListeningAsync can reach the plugin
        /// directly.
        /// </summary>
        protected readonly Plugin.Geolocator.Abstractions.IGeolocator _geolocator;
        private readonly IPermitter _permitter;

        public bool IsListening => _geolocator.IsListening;

        public GeolocationListener(Plugin.Geolocator.Abstractions.IGeolocator geolocator, IPermitter permitter)
        {
            _geolocator = geolocator;
            _permitter = permitter;
        }

        /// <summary>
        /// The outcome is only logged and not returned, so callers must check IsListening
        /// afterwards to know whether listening started.
        /// </summary>
        public async Task StartListening(TimeSpan minimumTime, double minimumDistance)
        {
            if (await TryStartListeningAsync(minimumTime, minimumDistance)) Console.WriteLine($"{nameof(IGeolocationListener)}: {"Succeeded to start listening."}");
            else Console.WriteLine($"{nameof(IGeolocationListener)}: {"Failed to start listening."}");
        }

        private async Task<bool> TryStartListeningAsync(TimeSpan minimumTime, double minimumDistance)
        {
            try
            {
                return await _geolocator.StartListeningAsync(minimumTime, minimumDistance);
            }
            catch (Exception exception)
            {
                Console.WriteLine($"{nameof(IGeolocationListener)}: {exception.Message}");
            }
            return false;
        }

        public async Task StopListening()
        {
            if (await TryStopListeningAsync()) Console.WriteLine($"{nameof(IGeolocationListener)}: {"Succeeded to stop listening."}");
            else Console.WriteLine($"{nameof(IGeolocationListener)}: {"Failed to stop listening."}");
        }

        /// <summary>
        /// A virtual hook for stopping that must return false rather than throw, because
        /// StopListening only logs the result.
        /// </summary>
        protected virtual async Task<bool> TryStopListeningAsync()
        {
            try
            {
                return await _geolocator.StopListeningAsync();
            }
            catch (Exception exception)
            {
                Console.WriteLine($"{nameof(IGeolocationListener)}: {exception.Message}");
            }
            return false;
        }

        public async Task<Geolocation> GetGeolocation(TimeSpan maximumTime, DateTimeOffset timestamp, TimeSpan? timeout = null, CancellationToken? token = null)
        {
            Geolocation result = null;
            // Without permission, no location call is made and null is returned.
            if (await _permitter.TryPermit(LocationPermissionGroup))
            {
                var position = await TryGetLastKnownLocationAsync();
                // Using the cached position avoids waiting for a new fix when the cached one is
                // close enough in time.
                if (Validate(position, maximumTime, timestamp)) result = ConvertToGeolocation(position);
                else
                {
                    position = await TryGetPositionAsync(timeout, token);
                    // The fresh fix is checked against the same window, so a fix that arrives too
                    // far from the timestamp is also rejected.
                    if (Validate(position, maximumTime, timestamp)) result = ConvertToGeolocation(position);
                }
            }
            if (result != null) Console.WriteLine($"{nameof(IGeolocationListener)}: {"Succeeded to get the geolocation."}");
            else Console.WriteLine($"{nameof(IGeolocationListener)}: {"Failed to get the geolocation."}");
            return result;
        }

        private async Task<Position> TryGetLastKnownLocationAsync()
        {
            try
            {
                return await _geolocator.GetLastKnownLocationAsync();
            }
            catch (Exception exception)
            {
                Console.WriteLine($"{nameof(IGeolocationListener)}: {exception.Message}");
            }
            return null;
        }

        /// <summary>
        /// Duration takes the absolute difference, so with maximumTime 30 s and reference t, fixes
        /// stamped from t−30 s to t+30 s pass.
        /// </summary>
        private bool Validate(Position position, TimeSpan maximumTime, DateTimeOffset timestamp) => position != null && (timestamp - position.Timestamp).Duration() <= maximumTime;

        private Geolocation ConvertToGeolocation(Position position) => position == null ? null : new Geolocation
        {
            Timestamp = position.Timestamp,
            Latitude = position.Latitude,
            Longitude = position.Longitude
        };

        private async Task<Position> TryGetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false)
        {
            try
            {
                if (_geolocator.IsListening)
                {
                    using (var cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(token ?? CancellationToken.None))
                    {
                        // While listening, a linked token source also cancels once the timeout
                        // passes; -1 ms means no limit when no timeout was given.
                        cancellationTokenSource.CancelAfter(timeout ?? TimeSpan.FromMilliseconds(-1));
                        return await _geolocator.GetPositionAsync(timeout, cancellationTokenSource.Token, includeHeading);
                    }
                }
                else return await _geolocator.GetPositionAsync(timeout, token, includeHeading);
            }
            catch (Exception exception)
            {
                Console.WriteLine($"{nameof(IGeolocationListener)}: {exception.Message}");
            }
            return null;
        }

        /// <summary>
        /// The only permission this class requests before reading a position.
        /// </summary>
        private static readonly PermissionGroup LocationPermissionGroup = PermissionGroup.LocationWhenInUse;
    }
}
