/*
 * Plain persisted form of a timestamped position, holding only settable values.
 */
using System;

namespace Ralsanex.Common.GeolocationUtil
{
    public class DataGeolocation
    {
        public DateTimeOffset Timestamp { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
