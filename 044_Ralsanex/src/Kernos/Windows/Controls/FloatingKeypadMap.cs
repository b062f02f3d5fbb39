using System;
using System.Windows.Forms;
using System.Globalization;
using System.Text;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>   
    /// Keypad map for floating point numbers with support for the decimal separator 
    /// </summary>
    public class FloatingKeypadMap : KeypadMap
    {
        /// <summary>
        /// Instantiates a new instance of the <see cref="FloatingKeypadMap"/> 
        /// </summary>
        internal FloatingKeypadMap()
        {
        }

        /// <summary>
        /// Determine a character to be inserted into a string.
        /// </summary>
        /// <param name="key">The key the user has pressed</param>
        /// <param name="currentSelection">The position where the user had placed the cursor</param>
        /// <param name="displayText">The reference to the string that is to contain the newly inserted character</param>
        /// <returns>True if a new character should be inserted, false otherwise</returns>
        internal override bool AppendNextCharacter(KeysCode key, int currentSelection, ref StringBuilder displayText)
        { 
            bool appendResult = false;
            char newChar = GetNextKeypadCharacter(key);
            // The separator comes from the current culture's currency format on every key press,
            // so a change of culture takes effect at once. Convert.ToChar throws FormatException
            // if that separator is not exactly one character.
            char decChar = System.Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);

            // Only the decimal separator is handled here. Every other key falls to the base map.
            if (newChar.Equals(decChar))
            {
                // prevent multiple decimals
                if (displayText.ToString().IndexOf(decChar) == -1)
                {
                    // currentSelection must be between 0 and the text length, otherwise
                    // StringBuilder.Insert throws ArgumentOutOfRangeException.
                    displayText.Insert(currentSelection, newChar.ToString());
                    appendResult = true;

                }
            }
            else
            {
                // The base map decides whether digits and all other keys are accepted, and where
                // they go.
                appendResult = base.AppendNextCharacter(key, currentSelection, ref displayText);
            }

            return appendResult;

        }


        /// <summary>
        /// Determines whether the new character can be inserted into a string.
        /// </summary>
        /// <param name="currentString">The reference to the string to contain the character</param>
        /// <param name="newChar">The new character to be added to the string</param>
        /// <returns>True if the character fits into a string of floating point numbers</returns>
        internal override bool CanAppendCharacter(System.Text.StringBuilder currentString, char newChar)
        {
            // This is the same culture currency separator as in AppendNextCharacter, so both
            // methods agree on which character counts as decimal.
            char decChar = System.Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);

            // reject spaces, and the decimal character once the string already holds one
            if (newChar == ' ' || (currentString.ToString().IndexOf(decChar) != -1 && newChar == decChar))
            {
                return false;
            }

            return true;
        }
    }
}
