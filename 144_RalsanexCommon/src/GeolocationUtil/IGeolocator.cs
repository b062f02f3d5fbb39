/*
 * Contract for fetching a location whose age relative to a timestamp stays within a maximum span.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Ralsanex.Common.GeolocationUtil
{
    public interface IGeolocator
    {
        Task<Geolocation> GetGeolocation(TimeSpan maximumTime, DateTimeOffset timestamp, TimeSpan? timeout = null, CancellationToken? token = null);
    }
}
