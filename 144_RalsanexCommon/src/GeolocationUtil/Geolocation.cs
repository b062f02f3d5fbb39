/*
 * Domain form of a timestamped position that converts to and from DataGeolocation by copying the
 * same three values field by field.
 */
using System;

namespace Ralsanex.Common.GeolocationUtil
{
    public class Geolocation
    {
        public DateTimeOffset Timestamp { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public Geolocation() { }
        /// <summary>
        /// Copies the stored values unchanged; a null argument throws NullReferenceException.
        /// </summary>
        public Geolocation(DataGeolocation geolocation)
        {
            this.Timestamp = geolocation.Timestamp;
            this.Latitude = geolocation.Latitude;
            this.Longitude = geolocation.Longitude;
        }

        public Geolocation(double latitude, double longitude)
        {
            // DateTime.UtcNow converts implicitly to a DateTimeOffset with zero offset, so new
            // positions are stamped in UTC.
            this.Timestamp = DateTime.UtcNow;
            this.Latitude = latitude;
            this.Longitude = longitude;
        }

        public DataGeolocation ToDataModel()
        {
            return new DataGeolocation
            {
                Timestamp = Timestamp,
                Latitude = Latitude,
                Longitude = Longitude
            };
        }
    }
}
