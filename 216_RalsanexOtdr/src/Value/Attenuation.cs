using System;
using System.Globalization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Value
{
    /// <summary>
    /// A fiber attenuation, in dB/m; shown in dB/km.
    /// </summary>
    [Serializable]
    public struct Attenuation
    {
        private double value;

        public Attenuation(double value)
        {
            this.value = value;
        }

        /// <summary>Attenuation in dB/m.</summary>
        public double Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>The attenuation in dB/km, 3 decimals, in the provider's number format; "---" for NaN.</summary>
        public string ToString(IFormatProvider formatProvider)
        {
            if (double.IsNaN(this.value))
            {
                return OtdrFormatter.NoValue;
            }
            return (this.value * 1000.0).ToString("F3", formatProvider ?? OtdrFormatter.CurrentFormatter.Attenuation);
        }

        public override string ToString()
        {
            return this.ToString(null);
        }
    }
}
