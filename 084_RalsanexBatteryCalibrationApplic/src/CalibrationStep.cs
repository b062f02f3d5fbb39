namespace Ralsanex.BatteryCalibration.Application
{
  /// <summary>
  /// Steps of the calibration cycle, in the order they run; Standby (no calibration) is the form's
  /// initial value. The LEDs of the form light for every step up to the current one.
  /// </summary>
  internal enum CalibrationStep
  {
    Standby,
    Charge,
    DisableCharger,
    Discharge,
    SetGGOffset,
    EnableCharger
  }
}
