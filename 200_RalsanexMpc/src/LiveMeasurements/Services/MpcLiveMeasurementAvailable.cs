/*
 * Message published on the hub carrying one newly built live measurement.
 */
namespace Ralsanex.Mpc.LiveMeasurements.Services
{
    public class MpcLiveMeasurementAvailable
    {
        public MpcLiveMeasurement Measurement { get; set; }
    }
}
