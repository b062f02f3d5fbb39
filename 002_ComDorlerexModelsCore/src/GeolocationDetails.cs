namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Runtime.Serialization;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Geolocation details for testers with support for GPS.
    /// </summary>
    /// <remarks>Added for OLTS platform 7.3.</remarks>
    [Serializable]
    [DataContract(Name = "GeolocationDetails")]
    public class GeolocationDetails
    {
        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        /// <remarks>Decimal degrees</remarks>
        [DataMember(IsRequired = true)]
        public double Latitude { get; set; }

        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        /// <remarks>Decimal degrees</remarks>
        [DataMember(IsRequired = true)]
        public double Longitude { get; set; }

        /// <summary>
        /// Gets or sets the altitude.
        /// </summary>
        /// <remarks>Meters above sea level.</remarks>
        [DataMember(IsRequired = false)]
        public double Altitude { get; set; }

        /// <summary>
        /// Gets or sets the accuracy of the geolocation.
        /// </summary>
        /// <remarks>Used if the provided accuracy is qualitative"</remarks>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public GpsAccuracy RelativeAccuracy { get; set; }

        /// <summary>
        /// Gets or sets the geolocation horizontal accuracy.
        /// </summary>
        /// <remarks>Used if the provided accuracy is quantitative.</remarks>
        [DataMember(IsRequired = false)]
        public double HorizontalAccuracy { get; set; }

        /// <summary>
        /// Gets or sets the geolocation vertical accuracy.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double VerticalAccuracy { get; set; }

        /// <summary>
        /// Gets or sets the timestamp of the geolocation.
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Gets or sets the how the geolocation was obtained, from a GPS sensor or a network operator. <see cref="QualitativeLocation"/>.
        /// </summary>
        [DataMember(IsRequired = true)]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public QualitativeLocation TakenFrom { get; set; }
    }
}
