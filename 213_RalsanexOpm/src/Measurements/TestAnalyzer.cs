/*
 * Turns a measured value into a pass, fail or none verdict against optional thresholds. For loss,
 * the value checked is reference minus power, and it counts as valid only when both readings are
 * valid. Other types check the power reading directly.
 */
namespace Ralsanex.Opm.Measurements
{
    public class TestAnalyzer
    {
        public static Verdict GetVerdict(MeasurementType measurementType, Validity powerValidity, double powerValue, Validity referenceValidity, double referenceValue, double? minimumThreshold, double? maximumThreshold)
        {
            if (measurementType == MeasurementType.Loss)
            {
                var validity = powerValidity == Validity.Valid && referenceValidity == Validity.Valid ? Validity.Valid : Validity.Invalid;
                // Example: a reference of -3 and a power of -10 give a loss of 7.
                var value = referenceValue - powerValue;

                return GetVerdict(validity, value, minimumThreshold, maximumThreshold);
            }

            return GetVerdict(powerValidity, powerValue, minimumThreshold, maximumThreshold);
        }

        public static Verdict GetVerdict(Validity validity, double value, double? minimumThreshold, double? maximumThreshold)
        {
            // Comparing with a null threshold is false under lifted nullable rules, so isMax and
            // isMin matter only once the matching threshold is known to be present.
            var isMax = validity == Validity.Valid && value <= maximumThreshold;
            var isMin = validity == Validity.Valid && value >= minimumThreshold;

            if (minimumThreshold is null && maximumThreshold is null)
                return Verdict.None;

            if (minimumThreshold is null)
            {
                // With only a maximum, an Underrange reading passes. Otherwise the value must be
                // valid and at most the maximum; for example, 5 against a maximum of 6 passes.
                if (!(validity == Validity.Underrange || isMax))
                {
                    return Verdict.Fail;
                }

                return Verdict.Pass;
            }

            if (maximumThreshold is null)
            {
                // Mirror case: with only a minimum, an Overrange reading passes.
                if (!(validity == Validity.Overrange || isMin))
                {
                    return Verdict.Fail;
                }

                return Verdict.Pass;
            }

            // With both thresholds, only a valid value inside the inclusive range passes.
            if (!(isMax && isMin))
            {
                return Verdict.Fail;
            }

            return Verdict.Pass;
        }
    }
}
