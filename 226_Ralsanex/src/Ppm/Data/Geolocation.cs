/*
 * Holds a latitude and longitude with the time it applies to. The two-argument constructor stamps
 * the current UTC time. The copy constructor takes all three values from another instance.
 */
using System;

namespace Ralsanex.Ppm.Data
{
    public class Geolocation
    {
        public Geolocation() { }

        public Geolocation(double latitude, double longitude)
        {
            // The implicit conversion from the UTC DateTime gives a zero offset.
            Timestamp = DateTime.UtcNow;
            Latitude = latitude;
            Longitude = longitude;
        }

        public Geolocation(Geolocation geolocation)
        {
            if (geolocation == null)
                throw new ArgumentNullException("position");

            Timestamp = geolocation.Timestamp;
            Latitude = geolocation.Latitude;
            Longitude = geolocation.Longitude;
        }

        public DateTimeOffset Timestamp { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
