/*
 * Holds one PpmLiveMeasurement in a settable property.
 */
namespace Ralsanex.Ppm.LiveMeasurements.Services
{
    public class PpmLiveMeasurementAvailable
    {
        public PpmLiveMeasurement Measurement { get; set; }
    }
}
