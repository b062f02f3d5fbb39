/*
 * Holds coordinates as strings, which the converter formats with invariant culture.
 */
namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public class GeoPosition
    {
        public string Longitude { get; set; }
        public string Latitude { get; set; }
    }
}
