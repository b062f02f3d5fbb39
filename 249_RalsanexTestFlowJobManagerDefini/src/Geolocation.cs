using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Represents geolocation information for a test event.
    /// </summary>
    public class Geolocation
    {
        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        /// <value>The latitude.</value>
        public string Lat { get; set; }
        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        /// <value>The longitude.</value>
        public string Long { get; set; }
        /// <summary>
        /// Gets or sets the timestamp.
        /// </summary>
        /// <value>The timestamp.</value>
        public DateTimeOffset TimeStamp { get; set; }
        /// <summary>
        /// Gets or sets the device altitude.
        /// </summary>
        /// <value>
        /// The device altitude (in meters) above sea level.
        /// </value>
        public string Alt { get; set; }
        /// <summary>
        /// Gets or sets the horizontal accuracy of the device location measurement.
        /// </summary>
        /// <value>
        /// The horizontal accuracy of the device location measurement (in meters).
        /// </value>
        public string HorzAccuracy { get; set; }
        /// <summary>
        /// Gets or sets error information that applied to the Geolocation response.
        /// </summary>
        /// <value>
        /// The error encountered while retrieving Geolocation data.
        /// </value>
        [JsonConverter(typeof(StringEnumConverter))]
        public GeoLocationError Error { get; set; }
    }
}
