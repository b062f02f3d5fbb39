using System;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	/// <summary>
	/// Represents a fixed length editable character, that is an editable
	/// character (from 0 to 9, hex, binary, or octal)
	/// which always has a string representation (it is not changing
	/// length dynamically)
	/// </summary>
	internal class FixedEditableChar : BaseChar
	{
		/// <summary>
		/// Default character value
		/// </summary>
		public const char FIXED_EDITABLE_CHAR_DEFAULT_VALUE		= '0';

		/// <summary>
		/// Constructor with char specified
		/// </summary>
		/// <param name="character">Character to insert</param>
		public FixedEditableChar(char character) : base (character, true)
		{
		}

		/// <summary>
		/// New fixed characters show '0', which DeleteChar also uses as the reset value.
		/// </summary>
		public FixedEditableChar() : this(FIXED_EDITABLE_CHAR_DEFAULT_VALUE)
		{
		}

		/// <summary>
		/// This copy constructor make a deep copy of the character
		/// </summary>
		/// <param name="original">The original object</param>
		public FixedEditableChar(FixedEditableChar original) : this(original.CharacterValue)
		{
		}

		/// <summary>
		/// Clone the current object
		/// </summary>
		/// <returns>A clone of the instance</returns>
		public FixedEditableChar Clone()
		{
			FixedEditableChar fecTemp = new FixedEditableChar(this.CharacterValue);

			return fecTemp;
		}


		/// <summary>
		/// Overriden - Reset the fixed char to its default value
		/// </summary>
		/// <param name="nBeginningOfChar">The index in the resulting string of this char</param>
		/// <param name="nStartSelection">Start position of the intended deletion</param>
		/// <param name="nEndSelection">End position of the intended deletion</param>
		/// <returns>Always false, a fixed char is never removed</returns>
		public override bool DeleteChar(ref int nBeginningOfChar, int nStartSelection, int nEndSelection)
		{
			// If fits within boundaries
			if(IsWithinSelection(nBeginningOfChar, nStartSelection, nEndSelection))
			{
				// Mark it as default but do not kill it as we're on a fixed length char
				CharacterValue = FIXED_EDITABLE_CHAR_DEFAULT_VALUE;
			}
			// Fixed characters are never removed; deleting only resets the value, so the group
			// length stays the same.
			nBeginningOfChar++;
			return false;
		}

		/// <summary>
		/// Overriden - Add the char specified
		/// </summary>
		/// <param name="cChar">Char character to add</param>
		/// <param name="nBeginningOfChar">Beginning of char position in the string</param>
		/// <param name="nCursor">Position where to insert the character (the cursor position)</param>
		/// <returns>True if the char was added successfully, false otherwise</returns>
		public override bool AddChar(char cChar, ref int nBeginningOfChar, ref int nCursor)
		{
			bool bResult = false;

			// The value is written only when the position matches the cursor. The cursor then
			// moves one step past it, and the position is not advanced.
			if (nBeginningOfChar == nCursor)
			{
				CharacterValue = cChar;
				nCursor++;
				bResult = true;
			}
			else
				nBeginningOfChar++;
			
			return bResult;
		}

		/// <summary>
		/// Overridden - Override the default ToString() method to show this instance's contents
		/// </summary>
		/// <returns>A string describing this instance of FixedEditableChar</returns>
		public override string ToString()
		{
			string result = String.Format("FixedChar: Value: < {0} >, IsFixed: {1} ", 
				CharacterValue, base.IsFixedLength);
			return result;
		}
	}
}
