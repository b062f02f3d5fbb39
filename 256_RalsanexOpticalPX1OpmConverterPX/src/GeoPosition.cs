/*
 * Holds a position as latitude and longitude strings. The converter joins them as "latitude,
 * longitude" into the identification's geolocation text.
 */
using System.Runtime.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1
{
    [DataContract(Name = "GeoPosition")]
    public class GeoPosition
    {
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string Longitude { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string Latitude { get; set; }
    }
}
