/*
 * Decides whether a threshold value applies to a given fiber type and set of wavelengths. Null,
 * undefined or disabled values never apply, and a fiber type of Unspecified matches any value's
 * fiber types.
 */
namespace Ralsanex.Oltsx.Thresholds
{
  using System.Xml.Serialization;
  using Kernos;
  using Platform;
  using Properties;

  public static class ThresholdValueExtensions
  {
    public static bool IsApplicable(this ThresholdValue value,
      FiberTypes fiberTypes, Wavelength[] wavelengths, bool matchWavelengthIsAny)
    {
      // A null wavelength array means nothing applies, unlike an empty array.
      if (wavelengths != null)
        if(value != null)
          if(value.IsDefined && value.IsEnabled)
            if(fiberTypes == FiberTypes.Unspecified ||
              value.FiberTypes.IsOneSet(fiberTypes))
          {
            // An empty list accepts every wavelength. Otherwise a value at 1310 matches the list
            // {1310, 1550} by equality, and an Any value matches only when matchWavelengthIsAny is
            // true.
            if(wavelengths.Length == 0)
              return true;

            if(value.Wavelength.IsAny() && matchWavelengthIsAny)
              return true;

            foreach(Wavelength w in wavelengths)
              if(value.Wavelength == w)
              return true;
          }

      return false;
    }

    /// <summary>
    /// True only when the value fits the fiber type and names a specific wavelength rather than
    /// Any.
    /// </summary>
    public static bool IsWavelengthApplicable(this ThresholdValue value,
      FiberTypes fiberType)
    {
      if(value != null)
      if(value.IsDefined && value.IsEnabled)
      if(fiberType == FiberTypes.Unspecified ||
        value.FiberTypes.IsOneSet(fiberType))
        return !value.Wavelength.IsAny();

      return false;
  }
  }
}
