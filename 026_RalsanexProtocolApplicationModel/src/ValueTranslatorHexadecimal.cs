/*
 * Converts non-negative decimal values to fixed-width uppercase hexadecimal text, and back.
 * SetFormatMask maps each supported mask string to a total digit count and, for grouped masks, a
 * group size and separator; any other mask string throws. ValueToString pads to the full width
 * with zeros and inserts the separator between groups. StringToValue removes the separator and
 * parses the rest as hexadecimal.
 */
namespace Ralsanex.Protocol.Application.ModelServices
{
    using System;
    using System.Globalization;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework.TextInput;

    public sealed class ValueTranslatorHexadecimal : MaskValueTranslator<decimal>
    {
        #region Private Structures

        /// <summary>
        /// Width, group size and separator for one mask; a group size of 0 means no grouping.
        /// </summary>
        private struct HexadecimalNumberFormatMask
        {
            private readonly int m_numberOfHexadecimalCharacters;
            private readonly int m_numberOfHexadecimalCharactersPerGroup;
            private readonly char m_groupSeparator;

            public int NumberOfHexadecimalCharacters
            {
                get
                {
                    return m_numberOfHexadecimalCharacters;
                }
            }

            public int NumberOfHexadecimalCharactersPerGroup
            {
                get
                {
                    return m_numberOfHexadecimalCharactersPerGroup;
                }
            }

            public char GroupSeparator
            {
                get
                {
                    return m_groupSeparator;
                }
            }

            /// <summary>
            /// Ungrouped form; the space separator it stores is still used by StringToValue when
            /// splitting.
            /// </summary>
            public HexadecimalNumberFormatMask(int numberOfHexadecimalCharacters)
                : this(
                    numberOfHexadecimalCharacters,
                    0,
                    ' ')
            {
            }

            public HexadecimalNumberFormatMask(
                int numberOfHexadecimalCharacters,
                int numberOfHexadecimalCharactersPerGroup,
                char groupSeparator)
            {
                m_numberOfHexadecimalCharacters = numberOfHexadecimalCharacters;
                m_numberOfHexadecimalCharactersPerGroup = numberOfHexadecimalCharactersPerGroup;
                m_groupSeparator = groupSeparator;
            }
        }

        #endregion // Private Structures

        #region Fields

        /// <summary>
        /// Holds the default struct, with zero digits, until SetFormatMask assigns a supported
        /// mask.
        /// </summary>
        private HexadecimalNumberFormatMask m_mask;

        #endregion // Fields

        #region Construction and Destruction

        public ValueTranslatorHexadecimal(string maskString) :
            base(maskString)
        {
        }

        #endregion // Construction and Destruction

        #region MaskValueTranslator implementation

        protected override void SetFormatMask(string maskString)
        {
            if (maskString == MaskStrings.Hexadecimal2)
            {
                m_mask = new HexadecimalNumberFormatMask(2);
            }
            else if (maskString == MaskStrings.Hexadecimal3)
            {
                m_mask = new HexadecimalNumberFormatMask(3);
            }
            else if (maskString == MaskStrings.Hexadecimal4)
            {
                m_mask = new HexadecimalNumberFormatMask(4);
            }
            else if (maskString == MaskStrings.Hexadecimal5)
            {
                m_mask = new HexadecimalNumberFormatMask(5);
            }
            else if (maskString == MaskStrings.Hexadecimal6)
            {
                m_mask = new HexadecimalNumberFormatMask(6);
            }
            else if (maskString == MaskStrings.Hexadecimal2x2)
            {
                // Four digits in two groups of two, such as "00 FF".
                m_mask = new HexadecimalNumberFormatMask(4, 2, ' ');
            }
            else if (maskString == MaskStrings.Hexadecimal3x2)
            {
                m_mask = new HexadecimalNumberFormatMask(6, 2, ' ');
            }
            else if (maskString == MaskStrings.Hexadecimal4x2)
            {
                m_mask = new HexadecimalNumberFormatMask(8, 2, ' ');
            }
            else if (maskString == MaskStrings.Hexadecimal8x2)
            {
                // Sixteen digits in eight dash-separated groups of two.
                m_mask = new HexadecimalNumberFormatMask(16, 2, '-');
            }
            else
            {
                Guard.Throw(new ApplicationException("This mask string is not supported by ValueTranslatorHexadecimal."));
            }
        }

        public override string ValueToString(decimal value)
        {
            // Negative input throws.
            if (value < 0)
            {
                Guard.Throw(new ApplicationException("Hexadecimal format is only supported for positive integers."));
            }

            // Convert.ToUInt64 rounds fractional decimals to the nearest integer, ties to even;
            // for example, 255 becomes "ff" and then "FF".
            string hexValue = Convert.ToUInt64(value).ToString("x").ToUpper();

            // Too many digits throws. For example, 256 gives "100", three digits, which does not
            // fit a two-digit mask.
            if (hexValue.Length > m_mask.NumberOfHexadecimalCharacters)
            {
                Guard.Throw(new ApplicationException("The specified value does not fit within the mask."));
            }

            // Left-pads with zeros to the mask width; for example, 255 under a four-digit mask
            // becomes "00FF".
            while (hexValue.Length < m_mask.NumberOfHexadecimalCharacters)
            {
                hexValue = "0" + hexValue; // Padding '0'
            }

            if (m_mask.NumberOfHexadecimalCharactersPerGroup > 0)
            {
                int numberOfCharactersPerGroup = m_mask.NumberOfHexadecimalCharactersPerGroup;

                string groupSeparatedValue = hexValue.Substring(0, numberOfCharactersPerGroup);

                // Adds a separator before each following group. Under a four-digit grouped mask,
                // "00FF" becomes "00" then "00 FF". Every grouped mask's width is a multiple of 2,
                // so no partial group remains.
                for (int i = numberOfCharactersPerGroup; i < hexValue.Length; i += numberOfCharactersPerGroup)
                {
                    groupSeparatedValue = groupSeparatedValue + m_mask.GroupSeparator + hexValue.Substring(i, numberOfCharactersPerGroup);
                }

                hexValue = groupSeparatedValue;
            }

            return hexValue;
        }

        public override decimal StringToValue(string text)
        {
            string hexaString = string.Empty;

            // Splitting on the separator and joining the pieces removes it. For example, "00 FF"
            // gives "00FF".
            string[] tokens = text.Split(m_mask.GroupSeparator);

            foreach (string token in tokens)
            {
                hexaString += token;
            }

            // HexNumber takes hexadecimal digits without a prefix. Empty input throws
            // FormatException, and values beyond 16 digits throw OverflowException; for example,
            // "00FF" gives 255.
            return (decimal)UInt64.Parse(hexaString, NumberStyles.HexNumber);
        }

        #endregion // MaskValueTranslator implementation
    }
}
