/*
 * Converts non-negative decimal values to binary digit strings and back, following the mask string
 * chosen in SetFormatMask. The mask sets the minimum width, filled with leading zeros, the maximum
 * width, beyond which a value is rejected, and an optional group size with a separator. With
 * invert set, the finished string is reversed character by character on output, and input is
 * reversed back before it is parsed.
 */
using System;
using System.Text;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public sealed class ValueTranslatorBinary : MaskValueTranslator<decimal>
    {
        /// <summary>
        /// A group size of 0 means no grouping. Every grouped mask uses the same minimum and
        /// maximum, so a padded string is always an exact multiple of the group size.
        /// </summary>
        private struct BinaryNumberFormatMask
        {
            private readonly int m_minNumberOfBinaryCharacters;
            private readonly int m_maxNumberOfBinaryCharacters;
            private readonly int m_numberOfBinaryCharactersPerGroup;
            private readonly char m_groupSeparator;

            public int MinNumberOfBinaryCharacters { get { return m_minNumberOfBinaryCharacters; } }
            public int MaxNumberOfBinaryCharacters { get { return m_maxNumberOfBinaryCharacters; } }
            public int NumberOfBinaryCharactersPerGroup { get { return m_numberOfBinaryCharactersPerGroup; } }
            public char GroupSeparator { get { return m_groupSeparator; } }

            /// <summary>
            /// Fixed width: the minimum and the maximum are the same, with no grouping.
            /// </summary>
            public BinaryNumberFormatMask(int numberOfBinaryCharacters)
                : this(numberOfBinaryCharacters, numberOfBinaryCharacters, 0, ' ')
            {
            }

            /// <summary>
            /// Variable width with no grouping; for example, 3 to 16 pads up to 3 digits and
            /// rejects more than 16.
            /// </summary>
            public BinaryNumberFormatMask(int minNumberOfBinaryCharacters, int maxNumberOfBinaryCharacters)
                : this(minNumberOfBinaryCharacters, maxNumberOfBinaryCharacters, 0, ' ')
            {
            }

            /// <summary>
            /// Fixed width split into groups; for example, 12 digits in groups of 4 print as "xxxx
            /// xxxx xxxx".
            /// </summary>
            public BinaryNumberFormatMask(int numberOfBinaryCharacters, int numberOfBinaryCharactersPerGroup, char groupSeparator)
                : this(numberOfBinaryCharacters, numberOfBinaryCharacters, numberOfBinaryCharactersPerGroup, groupSeparator)
            {
            }

            public BinaryNumberFormatMask(int minNumberOfBinaryCharacters, int maxNumberOfBinaryCharacters, int numberOfBinaryCharactersPerGroup, char groupSeparator)
            {
                m_minNumberOfBinaryCharacters = minNumberOfBinaryCharacters;
                m_maxNumberOfBinaryCharacters = maxNumberOfBinaryCharacters;
                m_numberOfBinaryCharactersPerGroup = numberOfBinaryCharactersPerGroup;
                m_groupSeparator = groupSeparator;
            }
        }

        private BinaryNumberFormatMask m_mask;
        private bool m_invert;

        public ValueTranslatorBinary(string maskString) : this(maskString, false)
        {
        }

        public ValueTranslatorBinary(string maskString, bool invert)
            : base(maskString)
        {
            m_invert = invert;
        }

        /// <summary>
        /// Each supported mask constant maps to one mask; for example, Binary8x4 gives 32 digits in
        /// 4 groups of 8. Any other string throws.
        /// </summary>
        protected override void SetFormatMask(string maskString)
        {
            if (maskString == MaskStrings.Binary1)
            {
                m_mask = new BinaryNumberFormatMask(1);
                return;
            }

            if (maskString == MaskStrings.Binary2)
            {
                m_mask = new BinaryNumberFormatMask(2);
                return;
            }

            if (maskString == MaskStrings.Binary3)
            {
                m_mask = new BinaryNumberFormatMask(3);
                return;
            }

            if (maskString == MaskStrings.Binary4)
            {
                m_mask = new BinaryNumberFormatMask(4);
                return;
            }

            if (maskString == MaskStrings.Binary6)
            {
                m_mask = new BinaryNumberFormatMask(6);
                return;
            }

            if (maskString == MaskStrings.Binary8)
            {
                m_mask = new BinaryNumberFormatMask(8);
                return;
            }

            if (maskString == MaskStrings.Binary4x2)
            {
                m_mask = new BinaryNumberFormatMask(8, 4, ' ');
                return;
            }

            if (maskString == MaskStrings.Binary4x3)
            {
                m_mask = new BinaryNumberFormatMask(12, 4, ' ');
                return;
            }

            if (maskString == MaskStrings.Binary8x4)
            {
                m_mask = new BinaryNumberFormatMask(32, 8, ' ');
                return;
            }

            if (maskString == MaskStrings.Binary3To16)
            {
                m_mask = new BinaryNumberFormatMask(3, 16);
                return;
            }

            Guard.Throw(new ApplicationException("This mask string is not supported by ValueTranslatorBinary."));
        }

        public override string ValueToString(decimal value)
        {
            // Convert.ToInt64 rounds a fractional decimal to the nearest integer, with ties going
            // to the even one, so 2.5 prints as "10". Values above long.MaxValue throw
            // OverflowException.
            if (value < 0) { Guard.Throw(new ApplicationException("Binary format is only supported for positive integers.")); }
            var str = Convert.ToString(Convert.ToInt64(value), 2);

            // For example, 5 becomes "101"; under Binary2 its length of 3 exceeds 2, so it throws.
            if (str.Length > m_mask.MaxNumberOfBinaryCharacters)
            {
                Guard.Throw(new ApplicationException("The specified value does not fit within the mask."));
            }

            // For example, 5 under Binary8 becomes "00000101".
            while (str.Length < m_mask.MinNumberOfBinaryCharacters)
            {
                str = "0" + str;
            }

            // Trace for Binary4x2 and the value 5: "00000101" becomes "0000" and then "0000 0101".
            // Each Substring call relies on the length being a multiple of the group size.
            if (m_mask.NumberOfBinaryCharactersPerGroup > 0)
            {
                var numberOfBinaryCharactersPerGroup = m_mask.NumberOfBinaryCharactersPerGroup;
                var grouped = str.Substring(0, numberOfBinaryCharactersPerGroup);
                for (var i = numberOfBinaryCharactersPerGroup; i < str.Length; i += numberOfBinaryCharactersPerGroup)
                {
                    grouped += m_mask.GroupSeparator + str.Substring(i, numberOfBinaryCharactersPerGroup);
                }
                str = grouped;
            }

            // The separators are reversed along with the digits, so "0000 0101" becomes "1010
            // 0000".
            if (m_invert)
            {
                str = InvertString(str);
            }

            return str;
        }

        /// <summary>
        /// Inversion is undone first, then the separator is removed by splitting on it and joining
        /// the pieces, and the result is parsed as base 2. Masks without grouping still use ' ' as
        /// the separator, so spaces are dropped for them too. Mask widths are not checked here, and
        /// characters other than 0 and 1 make Convert.ToInt64 throw.
        /// </summary>
        public override decimal StringToValue(string text)
        {
            var accumulated = string.Empty;
            if (m_invert)
            {
                text = InvertString(text);
            }

            foreach (var val in text.Split(m_mask.GroupSeparator))
            {
                accumulated += val;
            }

            return Convert.ToInt64(accumulated, 2);
        }

        /// <summary>
        /// Reverses the characters of the string; for example, "0011" becomes "1100". ValueToString
        /// and StringToValue both use it when invert is set.
        /// </summary>
        public static string InvertString(string str)
        {
            var newString = new StringBuilder(str.Length);

            for (var i = 0; i < str.Length; i++)
            {
                newString.Append(str[str.Length - i - 1]);
            }

            return newString.ToString();
        }
    }
}
