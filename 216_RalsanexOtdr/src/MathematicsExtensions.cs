using System;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Mathematics' comparisons called on the value itself (value.DoubleCompare(other)), as the
    /// OTDR and iOLM catalog services (139, 142) call them.
    /// </summary>
    public static class MathematicsExtensions
    {
        public static Boolean DoubleCompare(this Double value1, Double value2)
        {
            return Mathematics.DoubleCompare(value1, value2);
        }

        public static Int32 DoubleCompareThreeWay(this Double value1, Double value2)
        {
            return Mathematics.DoubleCompareThreeWay(value1, value2);
        }

        public static Double RoundValue(this Double value, int numberOfDecimals)
        {
            return Mathematics.RoundValue(value, numberOfDecimals);
        }

        public static Boolean ContainsDouble(this Double[] array, Double value)
        {
            return Mathematics.ContainsDouble(array, value);
        }
    }
}
