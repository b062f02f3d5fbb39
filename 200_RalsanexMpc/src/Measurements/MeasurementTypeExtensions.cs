/*
 * Converts between the measurement types and the power meter's measure modes in both directions:
 * Undefined maps to Undefined, Power to AbsolutePower and Loss to InsertionLoss. The two switches
 * are exact inverses, so a round trip returns the starting value.
 */
using Ralsanex.Mpc.Instruments.Optical;
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Mpc.Measurements
{
    static class MeasurementTypeExtensions
    {
        public static KernosPMMeasureMode ToKernosPMMeasureMode(this MeasurementType measurementType)
        {
            switch (measurementType)
            {
                case MeasurementType.Undefined:
                    return KernosPMMeasureMode.Undefined;
                case MeasurementType.Power:
                    return KernosPMMeasureMode.AbsolutePower;
                case MeasurementType.Loss:
                    return KernosPMMeasureMode.InsertionLoss;
                // Any value not listed, such as a number cast to the enum, throws rather than
                // falling back to Undefined.
                default:
                    throw new System.ArgumentException("The value is not supported.", nameof(measurementType));
            }
        }

        public static MeasurementType ToMeasurementType(this KernosPMMeasureMode kernosPPMeasurementMode)
        {
            switch (kernosPPMeasurementMode)
            {
                case KernosPMMeasureMode.Undefined:
                    return MeasurementType.Undefined;
                case KernosPMMeasureMode.AbsolutePower:
                    return MeasurementType.Power;
                case KernosPMMeasureMode.InsertionLoss:
                    return MeasurementType.Loss;
                default:
                    throw new System.ArgumentException("The value is not supported.", nameof(kernosPPMeasurementMode));
            }
        }
    }
}
