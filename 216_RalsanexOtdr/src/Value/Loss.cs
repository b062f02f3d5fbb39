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

        public Loss([Unit(Unit.Decibel)] double value)
        {
            this.value = value;
        }

        [Unit(Unit.Decibel)]
        public double Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>The number, 3 decimals, in the provider's number format; "---" for NaN.</summary>
        public string ToString(IFormatProvider formatProvider)
        {
            if (double.IsNaN(this.value))
            {
                return OtdrFormatter.NoValue;
            }
            return this.value.ToString("F3", formatProvider ?? OtdrFormatter.CurrentFormatter.Loss);
        }

        public override string ToString()
        {
            return this.ToString(null);
        }
    }
}
