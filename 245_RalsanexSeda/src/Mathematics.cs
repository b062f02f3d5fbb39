/*
 * Static helpers for comparing and rounding doubles. Equality uses an absolute tolerance of
 * 10^-decimals, with 13 decimals by default, and treats NaN pairs and same-sign infinity pairs as
 * equal. The three-way comparison, the range check and the array search all build on that test.
 */
using System;

namespace Ralsanex.Seda
{
    public class Mathematics
    {
        #region RoundType Declaration

        /// <summary>
        /// Selects the rounding mode used by RoundValue.
        /// </summary>
        public enum RoundType
        {
            Standard, MinimumValue, MaximumValue
        };

        #endregion RoundType Declaration

        public static bool DoubleCompare(double value1, double value2)
        {
            return DoubleCompare(value1, value2, 13);
        }

        public static bool DoubleCompare(double value1, double value2, int numberOfDecimals)
        {
            // The tolerance is absolute, not relative, so large magnitudes get no extra slack.
            var delta = Math.Pow(10, -numberOfDecimals);

            if (Math.Abs(value1 - value2) < delta)
            {
                return true;
            }
            // Needed because NaN minus anything, and infinity minus infinity, give NaN, and NaN
            // fails the tolerance test above.
            if ((double.IsNaN(value1) && double.IsNaN(value2)) ||
                (double.IsPositiveInfinity(value1) && double.IsPositiveInfinity(value2)) ||
                (double.IsNegativeInfinity(value1) && double.IsNegativeInfinity(value2)))
            {
                return true;
            }

            return false;
        }

		public static bool DoubleCompare(double[] values1, double[] values2)
		{
			// Reference equality also covers the case where both arrays are null.
			if(values1 == values2)
				return true;

			if(values1 == null && values2 != null || values1 != null && values2 == null || values1.Length != values2.Length)
				return false;

			// Compares element by element with the default 13-decimal tolerance and stops at the
			// first mismatch.
			for(int i = 0; i < values1.Length; i++)
			{
				if(!DoubleCompare(values1[i], values2[i]))
					return false;
			}

			return true;
		}
		
        public static int DoubleCompareThreeWay(double value1, double value2)
        {
            return DoubleCompareThreeWay(value1, value2, 13);
        }

        public static int DoubleCompareThreeWay(double value1, double value2, int numberOfDecimals)
        {
            var delta = Math.Pow(10, -numberOfDecimals);
            // Values within tolerance count as equal, so the strict less-than test below only ever
            // sees values that really differ.
            if (DoubleCompare(value1, value2, numberOfDecimals))
                return 0;
            if (value1 < value2)
                return -1;
            return 1;
        }

        public static bool DoubleIncludeBetween(double value1, double min, double max)
        {
            // Both bounds are inclusive with tolerance, so a value a hair below min still counts
            // as inside.
            if (DoubleCompareThreeWay(value1, min) == -1)
                return false;

            if (DoubleCompareThreeWay(value1, max) == 1)
                return false;

            return true;
        }

        public static double RoundValue(double value, int numberOfDecimals, RoundType roundType)
        {
            // Only this overload rejects negative decimals; the two-argument overload accepts
            // them.
            if (numberOfDecimals < 0)
                throw new ArgumentOutOfRangeException("numberOfDecimals");

            var factor = Math.Pow(10, numberOfDecimals);

            switch (roundType)
            {
                case RoundType.MinimumValue:
                    // MinimumValue rounds up and MaximumValue rounds down. Example: 1.231 at two
                    // decimals gives 1.24 and 1.23 respectively.
                    return (Math.Ceiling(value*factor)/factor);

                case RoundType.MaximumValue:
                    return (Math.Floor(value*factor)/factor);

                default:
                    return (RoundValue(value,
                        numberOfDecimals));
            }
        }

        public static double RoundValue(double value, int numberOfDecimals)
        {
            var delta = Math.Pow(10, -numberOfDecimals);

            if (value >= 0)
            {
                // Rounds half away from zero, and the 0.501 offset also pushes values slightly
                // below the half upward. Example: 2.345 at two decimals becomes 234.5 + 0.501 =
                // 235.001, floored to 235, giving 2.35. The mirror branch turns -2.345 into -2.35.
                return Math.Floor((value/delta + 0.501))*delta;
            }
            return Math.Ceiling((value/delta - 0.501))*delta;
        }

        public static bool TryParse(string inputValue, out double dFormatedValue)
        {
            // Uses the current culture's number format.
            return double.TryParse(inputValue, out dFormatedValue);
        }

        public static bool ContainsDouble(double[] array, double value)
        {
            // A null array throws rather than returning false.
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }

            foreach (var sample in array)
            {
                if (DoubleCompare(sample, value))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
