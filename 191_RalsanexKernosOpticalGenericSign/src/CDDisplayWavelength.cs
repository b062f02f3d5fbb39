namespace Ralsanex.Kernos.Optical.GenericSignalProcessing
{
  /// <summary>
  /// Wavelength grid used to display rgd datas
  /// </summary>
  public enum CDDisplayWavelength
  {
    /// <summary>
    /// ITU values are channel spacings in GHz on a frequency grid.
    /// </summary>
    ITU50 = 0,
    ITU100 = 1,
    ITU200 = 2,
    /// <summary>
    /// This shows the measured points without resampling.
    /// </summary>
    measureWavelength = 3,
    nm = 4,
  }
}
