/*
 * Holds two power-meter fail bounds, the minimum below the maximum, and the detector type, as
 * compile-time constants.
 */
namespace Ralsanex.Catalog.Otdr
{
    using Ralsanex.Kernos.Optical;

    public static class Constants
    {
        public const double PM_MINIMUM_POWER_FAIL = 3.16227766016838e-8;
        public const double PM_MAXIMUM_POWER_FAIL = 0.03162277660168379;
        public const DetectorType PM_DETECTOR_TYPE = DetectorType.InGaAs;
    }
}
