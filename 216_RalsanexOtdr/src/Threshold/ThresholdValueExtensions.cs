/*
 * Decide whether a threshold value should be used for a given fiber type and set of wavelengths.
 * Both methods require a non-null, defined and enabled value. The fiber check is skipped when
 * fiberTypes is Unspecified.
 */
using Ralsanex.Otdr.Threshold.Standard;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr.Threshold
{
    public static class ThresholdValueExtensions
    {
        public static bool IsApplicable(this ThresholdValue value, FiberTypes fiberTypes, Wavelength[] wavelengths, bool matchWavelengthIsAny)
        {
            if (wavelengths != null &&
                value != null &&
                value.IsDefined &&
                value.IsEnabled &&
                (fiberTypes == FiberTypes.Unspecified || value.FiberTypes.IsOneSet(fiberTypes)))
            {
                // An empty wavelength array places no restriction, so any value that passed the
                // checks above applies.
                if (wavelengths.Length == 0)
                {
                    return true;
                }

                // A threshold defined for any wavelength matches only when the caller passes
                // matchWavelengthIsAny as true. Otherwise it must equal one of the listed
                // wavelengths.
                if (value.Wavelength.IsAny & matchWavelengthIsAny)
                {
                    return true;
                }

                foreach (var w in wavelengths)
                {
                    if (value.Wavelength == w)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public static bool IsWavelengthApplicable(this ThresholdValue value, FiberTypes fiberType)
        {
            if (value != null &&
                value.IsDefined &&
                value.IsEnabled &&
                (fiberType == FiberTypes.Unspecified || value.FiberTypes.IsOneSet(fiberType)))
            {
                // True only for thresholds tied to a specific wavelength, not to any wavelength.
                return value.Wavelength.IsAny != true;
            }

            return false;
        }
    }
}
