/*
 * Holds one element's loss and reflectance, both as display strings and as raw doubles, each with
 * its own status. The parameterless form uses empty strings and NaN for the raw values. Every
 * status starts as Unknown until a caller assigns it.
 */
using Ralsanex.FastReporter.LinkViewData.Properties;

namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public class ElementLossReflectance
    {
        public string Loss { get; set; }
        public string Reflectance { get; set; }
        public double ReflectanceValueWithoutFormatting { get; set; }
        public double LossValueWithoutFormatting { get; set; }
        public Status LossStatus { get; set; } = Status.Unknown;
        public Status BidirLossStatus { get; set; } = Status.Unknown;
        public Status ReflectanceStatus { get; set; } = Status.Unknown;
        public ElementLossReflectance() : this(string.Empty, string.Empty, double.NaN, double.NaN) { }

        /// <summary>
        /// The raw values follow the strings in the same loss-then-reflectance order.
        /// </summary>
        public ElementLossReflectance(string lossValue, string reflectanceValue, double lossValueWithoutFormatting, double reflectanceValueWithoutFormatting)
        {
            this.Loss = lossValue;
            this.Reflectance = reflectanceValue;
            this.LossValueWithoutFormatting = lossValueWithoutFormatting;
            this.ReflectanceValueWithoutFormatting = reflectanceValueWithoutFormatting;
        }
    }
}
