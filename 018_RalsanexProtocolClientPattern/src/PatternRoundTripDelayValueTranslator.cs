using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Translates round trip delay values into appropriate text labels.
    /// </summary>
    internal sealed class PatternRoundTripDelayValueTranslator : ValueTranslatorDouble
    {
        /// <summary>
        /// Defines the unit conversion factor for the ms delay unit.
        /// </summary>
        private const int MS_UNIT_CONVERSION_FACTOR = 1000;

        /// <summary>
        /// Defines the unit conversion factor for the us delay unit.
        /// </summary>
        private const int US_UNIT_CONVERSION_FACTOR = 1;

        /// <summary>
        /// The delay unit conversion factor that is used in calcualting round trip delay stats.
        /// </summary>
        private int m_delayUnitConversionFactor;
        /// <summary>
        /// Initializes a new instance of the <see cref="PatternRoundTripDelayValueTranslator"/> class.
        /// </summary>
        public PatternRoundTripDelayValueTranslator()
            : base (MaskStrings.FloatMask7Decimal)
        {
        }

        /// <summary>
        /// Gets or sets the resolution.
        /// </summary>
        /// <value>
        /// Returns the resolution.
        /// </value>
        public double Resolution { private get; set; }

        /// <summary>
        /// Sets the delay unit to use in conversions.
        /// </summary>
        /// <value>
        /// The delay unit to use in conversions 
        /// </value>
        public RtdUnit DelayUnit
        {
            // The property is write-only, so the conversion factor can only be read inside this
            // class.
            set
            {
                // A unit other than ms or us leaves the previous factor unchanged; if none was
                // ever set, the factor stays 0.
                switch (value)
                {
                    case RtdUnit.ms:
                        // Dividing the scaled value by 1000 gives milliseconds, for example 0.0025
                        // * 1.0e6 / 1000 = 2.5.
                        m_delayUnitConversionFactor = MS_UNIT_CONVERSION_FACTOR;
                        break;
                    case RtdUnit.us:
                        // Dividing by 1 keeps microseconds, for example 0.0025 * 1.0e6 / 1 = 2500.
                        m_delayUnitConversionFactor = US_UNIT_CONVERSION_FACTOR;
                        break;
                }
            }
        }

        /// <summary>
        /// Transforms the double value into the appropriate text string.
        /// </summary>
        /// <param name="value">Value to be converted</param>
        /// <param name="valueString">A string representation of the value</param>
        /// <returns>
        /// Returns the value converted to the delay unit, or the converted resolution prefixed with "&lt; " when the value is below the resolution.
        /// </returns>
        protected override string OnValueToString(double value, string valueString)
        {
            string valueStr;

            // A value below the resolution cannot be shown precisely, so the resolution is printed
            // instead with a "< " prefix. Resolution is 0 until it is set, so only negative values
            // take this branch in that case.
            if (value < this.Resolution)
            {
                // The resolution is scaled the same way as a value; with a resolution of 1e-7 and
                // ms this prints "< 0.0001".
                valueStr = "< " + (this.Resolution * 1.0e6 / m_delayUnitConversionFactor).ToString();
            }
            else
            {
                // The value is multiplied by 1.0e6 before dividing by the unit factor, so it is
                // treated as seconds.
                valueStr = (value * 1.0e6 / m_delayUnitConversionFactor).ToString();
            }

            // The formatted valueString from the base class is ignored; the default ToString of
            // the current culture decides the decimal separator.
            return valueStr;
        }
    }
}
