/*
 * Empty class whose instances carry no data beyond their type.
 */
namespace Ralsanex.Ppm.LiveMeasurements.Services
{
    public class LiveMeasurementPaused
    {
        public LiveMeasurementPaused()
        {
        }
    }
}
