using System;

namespace Ralsanex.Otdr {
    /// <summary>
    /// Static helpers that compare doubles within a decimal tolerance and round them. Only the
    /// static members are used; creating an instance gives nothing extra.
    /// </summary>
    public class Mathematics {
        /// <summary>
        /// The way we are rounding the value
        /// </summary>
        public enum RoundType {
            /// <summary>
            /// We use the Standard method
            /// </summary>
            Standard,
            /// <summary>
            /// The value will be rounded to the higher number
            /// </summary>
            MinimumValue,
            /// <summary>
            /// The value will be rounded to the lowest value.
            /// </summary>
            MaximumValue,
        }

        

        #region public methodes
        /// <summary>
        /// Tests two double values for equality.
        /// The comparison has a precision of the 13 first decimals number.
        /// </summary>
        /// <param name="value1">First value to be tested</param>
        /// <param name="value2">Second value to be tested</param>
        /// <returns>True if the double values are equals</returns>
        public static Boolean DoubleCompare(Double value1, Double value2) {
            // 13 decimals gives a tolerance of 1e-13.
            return DoubleCompare(value1, value2, 13);
        }

        /// <summary>
        /// Tests two double values for equality.
        /// The comparison has a precision of the number of decimals given in parameter.
        /// </summary>
        /// <param name="value1">First value to be tested</param>
        /// <param name="value2">Second value to be tested</param>
        /// <param name="numberOfDecimals">number of decimal to have a good comparison</param>
        /// <returns>True if the double values are equals</returns>
        public static Boolean DoubleCompare(Double value1, Double value2, Int32 numberOfDecimals) {
            // The tolerance is 10 to the power of minus the decimal count. For example, 3 decimals
            // gives 0.001.
            Double compareValue = Math.Pow(10, -numberOfDecimals);
            // The difference must be strictly below the tolerance. With 3 decimals, 1.0004 and 1.0
            // match, but 1.002 and 1.0 do not.
            if (Math.Abs(value1 - value2) < compareValue)
            {
                return true;
            }
            // NaN and same-signed infinities never pass the test above, because subtracting them
            // yields NaN. They are matched explicitly here so that identical special values still
            // compare equal.
            if ((Double.IsNaN(value1) && Double.IsNaN(value2)) ||
                (Double.IsPositiveInfinity(value1) && Double.IsPositiveInfinity(value2)) ||
                (Double.IsNegativeInfinity(value1) && Double.IsNegativeInfinity(value2))) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tests two double arrays for equality.
        /// The comparison has a precision of the 13 first decimals number.
        /// </summary>
        /// <param name="values1">The first double array to compare.</param>
        /// <param name="values2">The second double array to compare.</param>
        /// <returns>True if the two double arrays are equals otherwise false.</returns>
        public static Boolean DoubleCompare(Double[] values1, Double[] values2) {
            // This covers the same array instance and the case where both arguments are null.
            if(values1 == values2)
                return true;
            // From this point on, both arrays are known to be non-null.
            if((values1 == null && values2 != null) || (values1 != null && values2 == null))
                return false;
            if(values1.Length != values2.Length)
                return false;
            // Elements are compared pairwise at the default 13 decimals, so element order matters.
            for(Int32 i = 0; i < values1.Length; i++) {
                if(!DoubleCompare(values1[i], values2[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Compares two doubles using three-way compare and returns
        /// -1 if Double1 is less than Double2,
		///	0 if they are equals,
		///	1 if Double1 is greater than Double2.
        /// </summary>
        /// <param name="value1">First value</param>
        /// <param name="value2">Second value</param>
        /// <returns>Integer value: -1 0 or 1 indicating if first value is less, equals or greater than second value.</returns>
        public static Int32 DoubleCompareThreeWay(Double value1, Double value2) {
            return DoubleCompareThreeWay(value1, value2, 13);
        }

        /// <summary>
        /// Compares two doubles using three-way compare and returns
        /// -1 if Double1 is less than Double2,
		///	0 if they are equals,
		///	1 if Double1 is greater than Double2.
        /// </summary>
        /// <param name="value1">First value</param>
        /// <param name="value2">Second value</param>
        /// <param name="numberOfDecimals">number of decimal to have a good comparison</param>
        /// <returns>Integer value: -1 0 or 1 indicating if first value is less, equals or greater than second value.</returns>
        public static Int32 DoubleCompareThreeWay(Double value1, Double value2, Int32 numberOfDecimals) {
            // This uses the same tolerance as DoubleCompare, so a value within the tolerance
            // returns 0, never -1 or 1.
            Double compareValue = Math.Pow(10, -numberOfDecimals);
            if (DoubleCompare(value1, value2, numberOfDecimals))
            {
                return 0;
            }
            // -1 is returned only when value1 is below value2 by more than the tolerance. Anything
            // else that is not equal, including a single NaN operand, falls through to 1.
            if (value1 < (value2 - compareValue))
            {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Indicates if given value is between minimum and maximum values (this include values in comparison)
        /// </summary>
        public static Boolean DoubleIncludeBetween(Double value1, Double min, Double max)
        {
            // Both bounds are inclusive and tolerant at 13 decimals, so a value a hair below min
            // still counts as inside.
            if (DoubleCompareThreeWay(value1, min) == -1)
                return false;
            if (DoubleCompareThreeWay(value1, max) == 1)
                return false;
            return true;
        }


        /// <summary>
        /// Used to round a double value.
        /// See MSDN RoundToMethod for further information.
        /// </summary>
        /// <param name="value">The value to round.</param>
        /// <param name="numberOfDecimals">the precision</param>
        /// <param name="roundType">The rounding method to use.</param>
        /// <returns>the rounded value</returns>
        public static Double RoundValue(Double value, int numberOfDecimals, RoundType roundType) {
            // A negative count is rejected here only. The two-argument overload does not check it.
            if (numberOfDecimals < 0) {
                throw new ArgumentOutOfRangeException("numberOfDecimals");
            }
            Double multiple = Math.Pow(10, numberOfDecimals);

            switch (roundType) {
                case RoundType.MinimumValue:
                    // MinimumValue always rounds up. For example, 1.231 at 2 decimals gives 1.24.
                    return Math.Ceiling(value * multiple) / multiple;

                case RoundType.MaximumValue:
                    // MaximumValue always rounds down. For example, 1.239 at 2 decimals gives
                    // 1.23.
                    return Math.Floor(value * multiple) / multiple;
                    
                default:
                    return RoundValue(value, numberOfDecimals);
            }
        }

        /// <summary>
        /// Used to round a double value.
        /// See MSDN RoundToMethod for further information.
        /// </summary>
        /// <param name="value">The value to round.</param>
        /// <param name="numberOfDecimals">the precision</param>
        /// <returns>the rounded value</returns>
        public static Double RoundValue(double value, int numberOfDecimals) {
            Double compareValue = Math.Pow(10, -numberOfDecimals);
            if (value >= 0)
        	{
	            // Adding 0.501 before the floor rounds halves away from zero. For example, 2.345
	            // at 2 decimals becomes 234.5 + 0.501 = 235.001, which floors to 235 and gives
	            // 2.35. A fractional part from 0.499 upward also rounds up.
	            return Math.Floor((value / compareValue) + 0.501) * compareValue;
        	}
            else
        	{
                // This mirrors the positive branch for negative values, so -2.345 gives -2.35.
                return Math.Ceiling((value / compareValue) - 0.501) * compareValue;
        	}
        }

        public static Boolean TryParse(string inputValue, out Double dFormatedValue)
        {
            Boolean success = true;
            // Parsing uses the current culture, so the decimal separator depends on the thread
            // culture.
            success = double.TryParse(inputValue, out dFormatedValue);
            return success;
        }

        /// <summary>
        /// Tests a double array for the presence of a double.
        /// </summary>
        /// <param name="array">The double array to check.</param>
        /// <param name="value">The value to search for.</param>
        /// <returns>True if the double exists in the array otherwise false.</returns>
        public static Boolean ContainsDouble(Double[] array, Double value) {
            if(array == null)
                throw new ArgumentNullException("array");
            foreach(Double doubleValue in array) {
                // A match uses the default 13-decimal tolerance rather than exact equality.
                if(DoubleCompare(doubleValue, value))
                    return true;
            }
            return false;
        }
        #endregion
    }
}
