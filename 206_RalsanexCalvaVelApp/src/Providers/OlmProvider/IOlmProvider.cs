using Ralsanex.Kernos;
using Ralsanex.CalvaVel.App.Models;
using Microsoft.Maui.Devices.Sensors;

namespace Ralsanex.CalvaVel.App.Providers.OlmProvider;
/// <summary>
/// Turns raw JSON payloads from the monitoring service into test result models. Every parser but
/// the measurement error one returns a nullable result, so callers must handle null on malformed or
/// unexpected JSON.
/// </summary>
public interface IOlmProvider
{
    /// <summary>
    /// Loads a string in JSON format and attempts to deserialize it to an object
    /// of type <see cref="HrdTestResult"/>.
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public HrdTestResult? HRDTestResultFromJson(string jsonData);
    /// <summary>
    /// Loads a string in JSON format and attempts to deserialize it to an object
    /// of type <see cref="IolmTestResult"/>.
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public IolmTestResult? IolmTestResultFromJson(string jsonData);
    /// <summary>
    /// Loads a string in JSON format and attempts to deserialize it to an object
    /// of type <see cref="BaseTestResult"/>.
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public BaseTestResult? TestResultSummaryFromJson(string jsonData);
    /// <summary>
    /// Loads a string in JSON format and attempts to deserialize it to an object
    /// of type <see cref="FeederCalibrationResult"/>.
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public FeederCalibrationResult? FeederCalibrationResultFromJson(string jsonData);
    /// <summary>
    /// Converts <see cref="Location"/> object to <see
    /// cref="GeoCoordinate"/>.
    /// </summary>
    /// <param name="location"></param>
    /// <returns></returns>
    public GeoCoordinate ConvertLocationToGeoCoordinate(Location location);

    /// <summary>
    /// Loads a string in JSON format and attempts to deserialize it to an object
    /// of type <see cref="MeasurementError"/>.
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public MeasurementError MeasurementErrorFromJson(string jsonData);
    /// <summary>
    /// Loads a string in JSON format and attempts to deserialize it to an object
    /// of type <see cref="HRDSummaryResult"/>.
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public HRDSummaryResult? HRDSummaryResultFromJson(string jsonData);
    /// <summary>
    /// Loads a string in JSON format and attempts to deserialize it to an object
    /// of type <see cref="FastMonitoringTestResult"/>.
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public FastMonitoringTestResult? FastMonitoringTestResultSummaryFromJson(string jsonData);
}
