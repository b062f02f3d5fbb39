/*
 * Turns one device measurement into a PpmTestResult through Analyze.
 */
namespace Ralsanex.Ppm.Measurements
{
    public interface IPpmTestAnalyzer
    {
        PpmTestResult Analyze(PpmDeviceMeasurement deviceMeasurement);
    }
}
