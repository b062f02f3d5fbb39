/*
 * Toggles a leading minus sign on a keypad's display text for the minus key, and passes every
 * other key to the base keypad map.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
namespace Ralsanex.Selnerix.Windows.Controls
{
	/// <summary>
	/// Map for a signed keypad
	/// </summary>
	internal class SignedNumericKeypadMap : KeypadMap
	{
		const Char SignedMinus = '-';

		internal SignedNumericKeypadMap()
		{
		}

		internal override Boolean AppendNextCharacter(KeysCode key, Int32 currentSelection, ref System.Text.StringBuilder displayText)
		{
			Boolean ok = false;
			Char c;

			c = GetNextKeypadCharacter(key);
			// The minus key works on position 0 whatever currentSelection is: "12" becomes "-12"
			// and returns true, while "-12" becomes "12" and returns false.
			if (c.Equals(SignedMinus))
			{
				if (displayText.ToString().StartsWith(SignedMinus.ToString()))
				{
					displayText.Remove(0, 1);
				}
				else
				{
					displayText.Insert(0, SignedMinus.ToString());
					ok = true;
				}
			}
			else
			{
				ok = base.AppendNextCharacter(key, currentSelection, ref displayText);
			}
			return ok;
		}
	}
}
