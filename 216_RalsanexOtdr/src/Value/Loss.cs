using System;
using System.Globalization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Value
{
    /// <summary>
    /// A loss, in dB.
    /// </summary>
    [Serializable]
    public struct Loss
    {
        private double value;

        private ValueAccuracy accuracy;

        public Loss([Unit(Unit.dB)] double value)
        {
            this.value = value;
            this.accuracy = ValueAccuracy.Normal;
        }

        /// <summary>A loss whose event status may mark it under-estimated.</summary>
        public Loss([Unit(Unit.dB)] double value, EventStatus status)
            : this(value, (status & EventStatus.UnderEstimatedLoss) == EventStatus.UnderEstimatedLoss ? ValueAccuracy.UnderEstimated : ValueAccuracy.Normal)
        {
        }

        public Loss([Unit(Unit.dB)] double value, ValueAccuracy accuracy)
        {
            this.value = value;
            this.accuracy = accuracy;
        }

        public ValueAccuracy Accuracy
        {
            get { return this.accuracy; }
            set { this.accuracy = value; }
        }

        public static implicit operator Loss(double value)
        {
            return new Loss(value);
        }

        public static implicit operator double(Loss value)
        {
            return value.value;
        }

        public static bool operator >(Loss left, Loss right) { return left.value > right.value; }
        public static bool operator <(Loss left, Loss right) { return left.value < right.value; }
        public static bool operator >=(Loss left, Loss right) { return left.value >= right.value; }
        public static bool operator <=(Loss left, Loss right) { return left.value <= right.value; }

        /// <summary>
        /// Reads a loss written by ToString: "---" or the NaN symbol is NaN, a leading under- or over-estimated symbol of
        /// the provider gives that accuracy.
        /// </summary>
        public static Loss Parse(string s, IFormatProvider formatProvider)
        {
            var provider = (formatProvider == null ? null : formatProvider.GetFormat(typeof(OtdrFormatter.ValueFormatProvider)) as OtdrFormatter.ValueFormatProvider)
                ?? OtdrFormatter.CurrentFormatter.Loss;
            s = (s ?? string.Empty).Trim();
            if (s == OtdrFormatter.NoValue || s == CultureInfo.InvariantCulture.NumberFormat.NaNSymbol)
                return new Loss(double.NaN);
            var accuracy = ValueAccuracy.Normal;
            if (!string.IsNullOrEmpty(provider.OverEstimatedSymbol) && s.StartsWith(provider.OverEstimatedSymbol, StringComparison.Ordinal))
            {
                accuracy = ValueAccuracy.OverEstimated;
                s = s.Substring(provider.OverEstimatedSymbol.Length);
            }
            else if (!string.IsNullOrEmpty(provider.UnderEstimatedSymbol) && s.StartsWith(provider.UnderEstimatedSymbol, StringComparison.Ordinal))
            {
                accuracy = ValueAccuracy.UnderEstimated;
                s = s.Substring(provider.UnderEstimatedSymbol.Length);
            }
            return new Loss(OtdrFormatter.DoubleParse(s, provider, Unit.dB, Unit.dB), accuracy);
        }

        [Unit(Unit.dB)]
        public double Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>The number, 3 decimals, in the provider's number format, after the symbol of an under- or over-estimated
        /// loss; "---" for NaN.</summary>
        public string ToString(IFormatProvider formatProvider)
        {
            if (double.IsNaN(this.value))
            {
                return OtdrFormatter.NoValue;
            }
            var provider = OtdrFormatter.CurrentFormatter.Loss;
            string symbol = this.accuracy == ValueAccuracy.UnderEstimated ? provider.UnderEstimatedSymbol
                : this.accuracy == ValueAccuracy.OverEstimated ? provider.OverEstimatedSymbol : string.Empty;
            return symbol + this.value.ToString("F3", formatProvider ?? provider);
        }

        public override string ToString()
        {
            return this.ToString((IFormatProvider)null);
        }

        /// <summary>
        /// The loss as Orl.ToString(format) writes an ORL: "G" or "N" the number with the symbol of an under- or
        /// over-estimated loss, "U" also the dB unit; the rest of the format is the precision ("U1" gives ">1.2 dB").
        /// </summary>
        public string ToString(string format)
        {
            return this.ToString(format, null);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            if (string.IsNullOrEmpty(format))
                format = "G";
            var provider = (formatProvider == null ? null : formatProvider.GetFormat(typeof(OtdrFormatter.ValueFormatProvider)) as OtdrFormatter.ValueFormatProvider)
                ?? OtdrFormatter.CurrentFormatter.Loss;
            bool withUnit;
            switch (format[0])
            {
                case 'G': case 'g': case 'N': case 'n': withUnit = false; break;
                case 'U': case 'u': withUnit = true; break;
                default: throw new FormatException(string.Format("The {0} format string is not supported.", format));
            }
            if (double.IsNaN(this.value) || double.IsInfinity(this.value))
                return this.value.ToString("N" + format.Substring(1), provider);
            string symbol = this.accuracy == ValueAccuracy.UnderEstimated ? provider.UnderEstimatedSymbol
                : this.accuracy == ValueAccuracy.OverEstimated ? provider.OverEstimatedSymbol : string.Empty;
            return symbol + this.value.ToString("N" + format.Substring(1), provider)
                + (withUnit ? provider.UnitSeparator + Kernos.Convert.ToString(Unit.dB, true) : string.Empty);
        }
    }
}
