/*
 * Declares converting a PpmMeasurement into a JsonFile through Convert.
 */
using Ralsanex.Opm.Conversion;
using Ralsanex.Ppm.Measurements;

namespace Ralsanex.Ppm.Measurements.JsonConversion
{
    public interface IJsonConverter
    {
        JsonFile Convert(PpmMeasurement measurement);
    }
}
