/*
 * Produces a latitude/longitude fix through Xamarin.Essentials, but only after the permitter
 * grants location access while the app is in use. It tries the cached last known location first
 * and requests a fresh position only when the cached one is missing or too far in time from the
 * caller's reference timestamp. Both platform calls log any exception and return null instead, so
 * a permission refusal, a failure or a stale fix all give a null result.
 */
using Ralsanex.Common.Permissions;
using System;
using System.Threading;
using System.Threading.Tasks;
using XLocation = Xamarin.Essentials.Location;
using XGeolocation = Xamarin.Essentials.Geolocation;
using XGeolocationRequest = Xamarin.Essentials.GeolocationRequest;

namespace Ralsanex.Common.GeolocationUtil
{
    public class Geolocator : IGeolocator
    {
        private readonly IPermitter _permitter;

        public Geolocator(IPermitter permitter)
        {
            _permitter = permitter;
        }
        public async Task<Geolocation> GetGeolocation(TimeSpan maximumTime, DateTimeOffset timestamp, TimeSpan? timeout = null, CancellationToken? token = null)
        {
            Geolocation result = null;

            // When permission is refused, no location call is made and null is returned.
            if (await _permitter.PermitLocationWhenInUse())
            {
                XLocation location = await TryGetLastKnownLocationAsync();

                // A fresh request runs only when the cached fix fails this check, which avoids a
                // slower device query whenever a recent enough position already exists.
                if (Validate(location, maximumTime, timestamp))
                {
                    result = ConvertToGeolocation(location);
                }
                else
                {
                    location = await TryGetPositionAsync(timeout, token);

                    if(Validate(location, maximumTime, timestamp))
                    {
                        result = ConvertToGeolocation(location);
                    }
                }
            }

            // Both outcomes are logged to the console, while callers see failure only as a null
            // result.
            Console.WriteLine(result != null ? "IGeolocator: Succeeded to get the geolocation." : "IGeolocator: Failed to get the geolocation.");

            return result;
        }

        private async Task<XLocation> TryGetLastKnownLocationAsync()
        {
            try
            {
                return await XGeolocation.GetLastKnownLocationAsync();
            }
            catch (Exception e)
            {
                Console.WriteLine($"IGeolocator: {e.Message}");
            }

            return null;
        }

        /// <summary>
        /// The gap is taken as an absolute value, so fixes before or after the timestamp both
        /// count. With timestamp 12:00:00 and maximumTime 2 minutes, a fix at 11:58:30 (90 s) or
        /// 12:00:30 (30 s) passes, and one at 11:57:00 (180 s) fails.
        /// </summary>
        private bool Validate(XLocation location, TimeSpan maximumTime, DateTimeOffset timestamp)
            => location != null && (timestamp - location.Timestamp).Duration() <= maximumTime;

        private Geolocation ConvertToGeolocation(XLocation location)
            => location != null
                ? new Geolocation() { Timestamp = location.Timestamp, Latitude = location.Latitude, Longitude = location.Longitude }
                : null;

        private async Task<XLocation> TryGetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null)
        {
            try
            {
                // Uses default accuracy; a missing timeout becomes TimeSpan.Zero and a missing
                // token becomes CancellationToken.None.
                return await XGeolocation.GetLocationAsync(new XGeolocationRequest(Xamarin.Essentials.GeolocationAccuracy.Default, timeout ?? TimeSpan.Zero), token ?? CancellationToken.None);
            }
            catch (Exception e)
            {
                Console.WriteLine($"IGeolocator: {e.Message}");
            }

            return null;
        }
    }
}
