/*
 * Contract for starting and stopping continuous location updates and for fetching one position
 * near a given timestamp, or null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Ralsanex.Common.GeolocationUtil
{
    public interface IGeolocationListener
    {
        bool IsListening { get; }
        Task StartListening(TimeSpan minimumTime, double minimumDistance);
        Task StopListening();
        Task<Geolocation> GetGeolocation(TimeSpan maximumTime, DateTimeOffset timestamp,  TimeSpan? timeout = null, CancellationToken? token = null);
    }
}
