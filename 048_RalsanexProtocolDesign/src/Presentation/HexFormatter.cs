using System;
using System.Text;
using System.Globalization;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Formatter which converts int to hexadecimal string with different nb of word per font size
    /// </summary>
    public class HexFormatter : IValueFormatter<int>
    {
        /// <summary>
        /// Fixed-width uppercase formats: X2 pads to two digits, X4 to four, X8 to eight.
        /// </summary>
        const string Hexadecimal2 = "X2";
        const string Hexadecimal4 = "X4";
        const string Hexadecimal8 = "X8";

        HexStyle m_hexStyle;

        /// <summary>
        /// Initializes a new instance of the <see cref="HexFormatter"/> class.
        /// </summary>
        public HexFormatter()
            : this(HexStyle.Hexadecimal4x2)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="HexFormatter"/> class.
        /// </summary>
        public HexFormatter(HexStyle hexaStyle)
        {
            m_hexStyle = hexaStyle;
        }

        /// <summary>
        /// Gets or sets the style.
        /// </summary>
        /// <value>The style.</value>
        public HexStyle Style
        {
            get { return m_hexStyle; }
            set { m_hexStyle = value; }
        }

        private string ConvertInt32ToHexString(int hexaValue)
        {
            switch (Style)
            {
                case HexStyle.Hexadecimal4x2:
                    // All eight digits are grouped in pairs, so for example 0x1A2B3C4D shows as
                    // "1A 2B 3C 4D".
                    return FormatHexString(hexaValue.ToString(Hexadecimal8), " ", 2);
                case HexStyle.Hexadecimal4:
                    // A value above 0xFFFF still prints all of its digits; the width is only a
                    // minimum.
                    return hexaValue.ToString(Hexadecimal4);
                case HexStyle.Hexadecimal2:
                    return hexaValue.ToString(Hexadecimal2);
                default:
                    throw new NotSupportedException(Style.ToString() + " is not supported.");
            }
        }

        /// <summary>
        /// Every insert shifts the later text, so each position skips both the earlier groups and
        /// the separators already added.
        /// </summary>
        string FormatHexString(string hexa, string separator, int nbOfHexaToGroup)
        {
            StringBuilder strBuilder = new StringBuilder(hexa);
            // The last group gets no separator; for example 8 digits in pairs make 8/2 - 1 = 3
            // inserts.
            int nbOfRepeats = hexa.Length / nbOfHexaToGroup - 1;

            for (int repeats = 0; repeats < nbOfRepeats; ++repeats)
            {
                // For pairs with a one-character separator the inserts land at 2, 5 and 8.
                int pos = nbOfHexaToGroup + (repeats * (nbOfHexaToGroup + separator.Length));
                strBuilder.Insert(pos, separator);
            }

            return strBuilder.ToString();
        }

        #region IValueFormatter<int> Members
        /// <summary>
        /// Gets the string representation from the the specified value.
        /// </summary>
        /// <param name="value">The value to convert to the specific hexadecimal format.</param>
        /// <returns>
        /// A string containing the converted value.
        /// </returns>
        public virtual string GetString(int value)
        {
            return ConvertInt32ToHexString(value);
        }

        /// <summary>
        /// Gets the value from the specified string.
        /// </summary>
        /// <param name="textValue">The other value in string form.</param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public virtual int GetValue(string textValue)
        {
            // Spaces are removed so grouped text reads back; for example "FF FF FF FF" becomes -1
            // because all eight digits fill the sign bit.
            return int.Parse(textValue.Replace(" ", ""), NumberStyles.AllowHexSpecifier);
        }
        #endregion
    }
}
