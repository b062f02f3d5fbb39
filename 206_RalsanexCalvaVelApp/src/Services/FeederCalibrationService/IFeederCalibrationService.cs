using Ralsanex.CalvaVel.App.Models;

namespace Ralsanex.CalvaVel.App.Services.FeederCalibrationService;
/// <summary>
/// Service to manage the Feeder Calibration States
/// </summary>
public interface IFeederCalibrationService
{
    /// <summary>
    /// Remove FiberCalibration Result
    /// </summary>
    void RemoveFeederCalibrationResult();
    /// <summary>
    /// Save the calibration result locally
    /// </summary>
    /// <param name="calibration"></param>
    void SaveFeederCalibrationResult(FeederCalibrationResult calibration);
    /// <summary>
    /// Load the last calibration result
    /// </summary>
    /// <param name="routeId"></param>
    /// <returns></returns>
    FeederCalibrationResult? LoadFeederCalibrationResult(string routeId);
}
