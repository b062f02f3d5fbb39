using System;
using Ralsanex.Common.Conversion;

namespace Ralsanex.Ppm.Serialization
{
    /// <summary>
    /// The serializers call 144's ConversionHelper conversions in extension form.
    /// </summary>
    internal static class ConversionHelperExtensions
    {
        public static DateTime ToDateTimeFromUnixTime(this uint unixTime) => ConversionHelper.ToDateTimeFromUnixTime(unixTime);

        public static uint ToUnixTime(this DateTime dateTime) => ConversionHelper.ToUnixTime(dateTime);

        public static double ShortToDouble(this short value) => ConversionHelper.ShortToDouble(value);

        public static short DoubleToShort(this double value) => ConversionHelper.DoubleToShort(value);
    }
}
