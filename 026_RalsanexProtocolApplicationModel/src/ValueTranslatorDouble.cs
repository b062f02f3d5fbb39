/*
 * Converts doubles to display strings and back, driven by a mask string that SetFormatMask maps to
 * a .NET custom format plus integer-width and decimal-place limits. ValueToString scales the value
 * by a multiplier, then rounds it to the mask's decimal places using floor, ceiling or
 * away-from-zero rounding. It then rejects values too wide for the mask, formats the result in the
 * chosen culture and passes it through an overridable hook. StringToValue only parses in the same
 * culture and divides by the multiplier, with no rounding or width check. Every constructor chains
 * to the four-argument one, which defaults to Round, the current culture and a multiplier of 1.
 */
using System;
using System.Xml.Serialization;
using System.Globalization;

using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.ValueController;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public class ValueTranslatorDouble : MaskValueTranslator<double>
    {
        /// <summary>
        /// Scale between stored and displayed units. With 1000, a value of 0.0125 is shown as 12.5,
        /// and StringToValue turns "12.5" back into 0.0125. A multiplier of 0 shows every value as
        /// 0 and makes parsing divide by zero, which gives infinity or NaN rather than an
        /// exception.
        /// </summary>
        private readonly double                         m_multiplier;

        /// <summary>
        /// Not readonly because it is assigned only in SetFormatMask, never in these constructors;
        /// rounding, the width check and formatting all read it.
        /// </summary>
        private NumberFormatMask                        m_mask;

        /// <summary>
        /// Captured once at construction, so a later change to the thread's current culture does
        /// not affect this translator.
        /// </summary>
        private readonly CultureInfo                    m_culture;

        private readonly RoundingMethod                 m_roundingMethod;

        //=========================================================================
        //
        //  Constructors.
        //
        //=========================================================================

        public ValueTranslatorDouble()
            :
            this(
                MaskStrings.DoubleMaxTwentySignificantDigitsFormat,
                RoundingMethod.Round,
                false,
                1d)
        {
        }

        /// <summary>
        /// Keeps the default mask and Round but scales displayed values by the given multiplier.
        /// </summary>
        public ValueTranslatorDouble(double multiplier)
            :
            this(
                MaskStrings.DoubleMaxTwentySignificantDigitsFormat,
                RoundingMethod.Round,
                false,
                multiplier)
        {
        }

        public ValueTranslatorDouble(string maskString)
            :
            this(
                maskString,
                RoundingMethod.Round,
                false,
                1d)
        {
        }

        public ValueTranslatorDouble(string maskString, double multiplier)
            :
            this(
                maskString,
                RoundingMethod.Round,
                false,
                multiplier)
        {
        }

        public ValueTranslatorDouble(string maskString, MaskValueTranslator<double>.RoundingMethod roundingMethod)
            :
            this(
                maskString,
                roundingMethod,
                false,
                1d)
        {
        }

        public ValueTranslatorDouble(string maskString, MaskValueTranslator<double>.RoundingMethod roundingMethod, double multiplier)
            :
            this(
                maskString,
                roundingMethod,
                false,
                multiplier)
        {
        }

        /// <summary>
        /// Chains to the full constructor with a multiplier of 1; invariant culture makes the
        /// decimal separator independent of the user's settings.
        /// </summary>
        public ValueTranslatorDouble(string maskString, RoundingMethod roundingMethod, bool forceInvariantCulture)
            :
            this(
                maskString,
                roundingMethod,
                forceInvariantCulture,
                1d)
        {
            m_roundingMethod = roundingMethod;
            m_culture        = forceInvariantCulture ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// All other constructors end here; the mask string goes to the base class, and the rest is
        /// stored for rounding, formatting and scaling.
        /// </summary>
        public ValueTranslatorDouble(
            string          maskString,
            RoundingMethod  roundingMethod,
            bool            forceInvariantCulture,
            double          multiplier)
            :
            base(maskString)
        {
            m_roundingMethod    = roundingMethod;
            m_culture           = forceInvariantCulture ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture;
            m_multiplier        = multiplier;
        }


        //=========================================================================
        //
        //  Private Instance Methods
        //
        //=========================================================================

        private double RoundValue(double value)
        {
            // Every mask set by SetFormatMask has zero or more decimal places, so rounding always
            // runs. The count is at most 15 because NumberFormatMask clamps it.
            if (m_mask.NumberOfDigitsAfterZero >= 0)
            {
                switch (m_roundingMethod)
                {
                    case RoundingMethod.Floor:
                        // Floor works on the scaled value. With 2 places, 1.239 becomes 123.9,
                        // then 123, then 1.23, and -1.231 goes to -1.24 because floor moves toward
                        // negative infinity. Binary products can fall just short of a whole
                        // number: 0.29 × 100 is 28.999999999999996, so 0.29 floors to 0.28.
                        value = Math.Floor(value * Math.Pow(10, m_mask.NumberOfDigitsAfterZero)) / Math.Pow(10, m_mask.NumberOfDigitsAfterZero);
                        break;

                    case RoundingMethod.Ceiling:
                        // Ceiling moves toward positive infinity: with 2 places, 1.231 becomes
                        // 1.24 and -1.239 becomes -1.23.
                        value = Math.Ceiling(value * Math.Pow(10, m_mask.NumberOfDigitsAfterZero)) / Math.Pow(10, m_mask.NumberOfDigitsAfterZero);
                        break;

                    default:
                        // Covers Round and any other enum value. Midpoints move away from zero, so
                        // with 0 places 0.5 becomes 1 and -2.5 becomes -3, where the default
                        // banker's rounding would give 0 and -2.
                        value = Math.Round(value, m_mask.NumberOfDigitsAfterZero, MidpointRounding.AwayFromZero);
                        break;
                }
            }

            // The integer-width limit is checked against the magnitude of the value; with 3 digits,
            // 999.4 passes and 1000 throws. A width of -1 switches the check off. The check runs
            // after rounding, so 999.6 with no decimals rounds up to 1000 and is rejected.
            if (m_mask.NumberOfDigitsBeforeZero >= 0 && Math.Abs(value) >= Math.Pow(10, m_mask.NumberOfDigitsBeforeZero))
            {
                // Raised as ApplicationException through Guard, so a value too wide for the mask
                // produces no string at all.
                Guard.Throw(new ApplicationException("The specified double value does not fit within the mask."));
            }

            return value;
        }


        //=========================================================================
        //
        //  Public Instance Methods
        //
        //=========================================================================

        public sealed override string ValueToString(double value)
        {
            // Scaling comes before rounding, so the decimal places and width limit apply to the
            // displayed units, not the stored value.
            value = value * m_multiplier;
            value = RoundValue(value);

            // The custom format uses the culture's decimal separator: 1234.5 with "0.0#" gives
            // "1234.5" under the invariant culture and "1234,5" in a culture that uses a comma.
            string valueString = value.ToString(m_mask.MaskString, m_culture);
            
            // The hook receives both the rounded, scaled number and its formatted text, so a
            // subclass can decorate or replace the string.
            return OnValueToString(value, valueString);
        }

        public sealed override double StringToValue(string text)
        {
            // Uses the default Float and AllowThousands number styles of double.Parse, so bad text
            // throws FormatException and null throws ArgumentNullException. Nothing here rounds or
            // checks width, so a parsed value may not fit the mask, and a round trip returns the
            // rounded value rather than the original.
            return double.Parse(text, m_culture) / m_multiplier;
        }


        protected override void SetFormatMask(string maskString)
        {
            // Mask families set here: float masks allow 17 integer digits with optional decimals,
            // and significant-digit masks use -1 to turn off the width check. Digit-count masks
            // allow a fixed integer width with no decimals. Signed and unsigned masks share an
            // entry because the width check uses the absolute value.
            if (maskString == MaskStrings.FloatMask || maskString == MaskStrings.SignedFloatMask)
            {
                // The format shows up to 16 decimals, but the 16-place limit is clamped to 15, so
                // values are rounded to 15 places before formatting.
                m_mask = new NumberFormatMask("0.0###############", 17, 16);
            }
            else if (maskString == MaskStrings.FloatMask1Decimal)
            {
                m_mask = new NumberFormatMask("0.0", 17, 1);
            }
            else if (maskString == MaskStrings.FloatMask2Decimal || maskString == MaskStrings.SignedFloatMask2Decimal)
            {
                m_mask = new NumberFormatMask("0.0#", 17, 2);
            }
            else if (maskString == MaskStrings.FloatMask3Decimal || maskString == MaskStrings.SignedFloatMask3Decimals)
            {
                m_mask = new NumberFormatMask("0.0##", 17, 3);
            }
            else if (maskString == MaskStrings.FloatMask4Decimal)
            {
                m_mask = new NumberFormatMask("0.0###", 17, 4);
            }
            else if (maskString == MaskStrings.FloatMask5Decimal)
            {
                m_mask = new NumberFormatMask("0.0####", 17, 5);
            }
            else if (maskString == MaskStrings.FloatMask6Decimal)
            {
                m_mask = new NumberFormatMask("0.0#####", 17, 6);
            }
            else if (maskString == MaskStrings.FloatMask7Decimal)
            {
                m_mask = new NumberFormatMask("0.0######", 17, 7);
            }
            else if (maskString == MaskStrings.FloatMask8Decimal)
            {
                m_mask = new NumberFormatMask("0.0#######", 17, 8);
            }
            else if (maskString == MaskStrings.FloatMask9Decimal)
            {
                m_mask = new NumberFormatMask("0.0########", 17, 9);
            }
            else if (maskString == MaskStrings.FloatMask10Decimal)
            {
                m_mask = new NumberFormatMask("0.0#########", 17, 10);
            }
            else if (maskString == MaskStrings.DoubleOneSignificantDigitFormat)
            {
                // Fixed-decimal formats always print every place: 2 with "0.0" gives "2.0", and
                // there is no limit on integer digits.
                m_mask = new NumberFormatMask("0.0", -1, 1);
            }
            else if (maskString == MaskStrings.DoubleTwoSignificantDigitsFormat)
            {
                m_mask = new NumberFormatMask("0.00", -1, 2);
            }
            else if (maskString == MaskStrings.DoubleThreeSignificantDigitsFormat)
            {
                m_mask = new NumberFormatMask("0.000", -1, 3);
            }
            else if (maskString == MaskStrings.DoubleFourSignificantDigitsFormat)
            {
                m_mask = new NumberFormatMask("0.0000", -1, 4);
            }
            else if (maskString == MaskStrings.DoubleFiveSignificantDigitsFormat)
            {
                m_mask = new NumberFormatMask("0.00000", -1, 5);
            }
            else if (maskString == MaskStrings.DoubleSixSignificantDigitsFormat)
            {
                m_mask = new NumberFormatMask("0.000000", -1, 6);
            }
            else if (maskString == MaskStrings.DoubleSevenSignificantDigitsFormat)
            {
                m_mask = new NumberFormatMask("0.0000000", -1, 7);
            }
            else if (maskString == MaskStrings.DoubleEightSignificantDigitsFormat)
            {
                m_mask = new NumberFormatMask("0.00000000", -1, 8);
            }
            else if (maskString == MaskStrings.DoubleNineSignificantDigitsFormat)
            {
                m_mask = new NumberFormatMask("0.000000000", -1, 9);
            }
            else if (maskString == MaskStrings.DoubleTenSignificantDigitsFormat)
            {
                m_mask = new NumberFormatMask("0.0000000000", -1, 10);
            }
            else if (maskString == MaskStrings.DoubleElevenSignificantDigitsFormat)
            {
                m_mask = new NumberFormatMask("0.00000000000", -1, 11);
            }
            else if (maskString == MaskStrings.DoubleTwelveSignificantDigitsFormat)
            {
                m_mask = new NumberFormatMask("0.000000000000", -1, 12);
            }
            else if (maskString == MaskStrings.DoubleTwentySignificantDigitsFormat)
            {
                // The declared 20 places are clamped to 15, so rounding stops at 15 places while
                // the format still prints 20.
                m_mask = new NumberFormatMask("0.00000000000000000000", -1, 20);
            }
            else if (maskString == MaskStrings.DoubleMaxTwoSignificantDigitsFormat)
            {
                // The "#" places are optional: 2.5 prints as "2.5" and 2.567 rounds to "2.57".
                m_mask = new NumberFormatMask("0.0#", -1, 2);
            }
            else if (maskString == MaskStrings.DoubleMaxThreeSignificantDigitsFormat)
            {
                m_mask = new NumberFormatMask("0.0##", -1, 3);
            }
            else if (maskString == MaskStrings.DoubleMaxFourSignificantDigitsFormat)
            {
                m_mask = new NumberFormatMask("0.0###", -1, 4);
            }
            else if (maskString == MaskStrings.DoubleMaxFiveSignificantDigitsFormat)
            {
                m_mask = new NumberFormatMask("0.0####", -1, 5);
            }
            else if (maskString == MaskStrings.DoubleMaxSixSignificantDigitsFormat)
            {
                m_mask = new NumberFormatMask("0.0#####", -1, 6);
            }
            else if (maskString == MaskStrings.DoubleMaxNineSignificantDigitsFormat)
            {
                m_mask = new NumberFormatMask("0.0########", -1, 9);
            }
            else if (maskString == MaskStrings.DoubleMaxTwentySignificantDigitsFormat)
            {
                m_mask = new NumberFormatMask("0.0###################", -1, 20);
            }
            else if (maskString == MaskStrings.InjectionAmountMask || maskString == MaskStrings.TwoDigitsMask)
            {
                // Two integer digits and no decimals: 99.4 rounds to 99 and passes, while 99.5
                // rounds to 100 and is rejected.
                m_mask = new NumberFormatMask("#0", 2, 0);
            }
            else if (maskString == MaskStrings.ThreeDigitsMask || maskString == MaskStrings.SignedThreeDigitsMask)
            {
                m_mask = new NumberFormatMask("##0", 3, 0);
            }
            else if (maskString == MaskStrings.FourDigitsMask)
            {
                // From here on, each digit-count mask's width matches the number of placeholders
                // in its format, so any value that passes the check fits the format.
                m_mask = new NumberFormatMask("###0", 4, 0);
            }
            else if (maskString == MaskStrings.FiveDigitsMask)
            {
                m_mask = new NumberFormatMask("####0", 5, 0);
            }
            else if (maskString == MaskStrings.SixDigitsMask)
            {
                m_mask = new NumberFormatMask("#####0", 6, 0);
            }
            else if (maskString == MaskStrings.SevenDigitsMask)
            {
                m_mask = new NumberFormatMask("######0", 7, 0);
            }
            else if (maskString == MaskStrings.EightDigitsMask)
            {
                m_mask = new NumberFormatMask("#######0", 8, 0);
            }
            else if (maskString == MaskStrings.NineDigitsMask)
            {
                m_mask = new NumberFormatMask("########0", 9, 0);
            }
            else if (maskString == MaskStrings.TenDigitsMask)
            {
                m_mask = new NumberFormatMask("#########0", 10, 0);
            }
            else if (maskString == MaskStrings.ElevenDigitsMask)
            {
                m_mask = new NumberFormatMask("##########0", 11, 0);
            }
            else if (maskString == MaskStrings.FourteenDigitsMask)
            {
                m_mask = new NumberFormatMask("#############0", 14, 0);
            }
            else if (maskString == MaskStrings.PercentageFormat)
            {
                // One integer digit and one decimal: 9.94 prints as "9.9", while 9.96 rounds to
                // 10.0 and is rejected.
                m_mask = new NumberFormatMask("0.0", 1, 1);
            }
            else if (maskString == MaskStrings.PercentageFloatMask)
            {
                // Three integer digits and up to three decimals, so rounded values must stay below
                // 1000 in magnitude.
                m_mask = new NumberFormatMask("0.0##", 3, 3);
            }
            else
            {
                // Any mask string not listed here is rejected, so a new mask constant needs its
                // own branch before this translator can use it.
                Guard.Throw(new ApplicationException("This mask string is not supported by ValueTranslatorDouble."));
            }
        }

        /// <summary>
        /// The default passes the formatted text through unchanged.
        /// </summary>
        protected virtual string OnValueToString(double value, string valueString)
        {
            return valueString;
        }


        //=========================================================================
        //
        //  Nested Struct.
        //
        //=========================================================================

        private struct NumberFormatMask
        {
            //=========================================================================
            //
            //  Member Variables
            //
            //=========================================================================

            private readonly string m_maskString;
            /// <summary>
            /// A negative value turns off the integer-width check in RoundValue.
            /// </summary>
            private readonly int    m_maxNumberOfDigitsBeforeZero;
            /// <summary>
            /// Always 0 to 15 once set by the constructor, which keeps the digits argument of
            /// Math.Round within its allowed range and bounds the powers of ten used by floor and
            /// ceiling.
            /// </summary>
            private readonly int    m_maxNumberOfDigitsAfterZero;


            //=========================================================================
            //
            //  Properties
            //
            //=========================================================================

            public string MaskString
            {
                get { return m_maskString; }
            }

            public int NumberOfDigitsBeforeZero
            {
                get { return this.m_maxNumberOfDigitsBeforeZero; }
            }

            public int NumberOfDigitsAfterZero
            {
                get { return this.m_maxNumberOfDigitsAfterZero; }
            }


            //=========================================================================
            //
            //  Constructors.
            //
            //=========================================================================

            public NumberFormatMask(string maskString, int maxNumberOfDigitsBeforeZero, int maxNumberOfDigitsAfterZero)
            {
                m_maskString = maskString;
                m_maxNumberOfDigitsBeforeZero = maxNumberOfDigitsBeforeZero;
                // Math.Round throws ArgumentOutOfRangeException for more than 15 digits, so wider
                // masks such as 16 or 20 places are cut to 15 here.
                m_maxNumberOfDigitsAfterZero = (maxNumberOfDigitsAfterZero > 15 ? 15 : maxNumberOfDigitsAfterZero);
            }
        }
    }
}
