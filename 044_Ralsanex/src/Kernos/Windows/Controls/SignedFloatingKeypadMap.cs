/*
 * Extends the keypad map for signed decimal entry by intercepting the decimal separator and minus
 * keys; every other key goes to the base KeypadMap. The separator is inserted at the caret at most
 * once per text, and minus toggles a leading sign at position 0 whatever the caret position.
 */
using System;
using System.Globalization;
using System.Text;

namespace Ralsanex.Kernos.Windows.Controls
{
  internal class SignedFloatingKeypadMap : KeypadMap
  {
    private const char DecimalSeparator = '.';
    private const char SignedMinus = '-';

    internal SignedFloatingKeypadMap()
    {
    }

    internal override bool AppendNextCharacter(KeysCode key, int currentSelection, ref StringBuilder displayText)
    {
      bool result = false;
      char c = GetNextKeypadCharacter(key);
      // The comparison uses the current culture's currency decimal separator, so where that is ','
      // a '.' key falls through to the base map.
      char separator = Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);
      if (c.Equals(separator))
      {
        if (displayText.ToString().IndexOf(separator) == -1) // Only add decimal separator if not already there
        {
          displayText.Insert(currentSelection, c.ToString());
          result = true;
        }
      }
      else if (c.Equals(SignedMinus))
      {
        if (displayText.ToString().StartsWith(SignedMinus.ToString())) // Should be removed
        {
          // Removing the sign leaves result false, so true means a character was added.
          displayText.Remove(0, 1);
        }
        else  // Should be added
        {
          displayText.Insert(0, SignedMinus.ToString());
          result = true;
        }
      }
      else
      {
        return base.AppendNextCharacter (key, currentSelection, ref displayText);
      }
      return result;
    }
  }
}
