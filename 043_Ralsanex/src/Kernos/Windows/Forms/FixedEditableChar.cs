/*
 * A fixed-length mask character that can be edited in place. DeleteChar resets it to '0' when it
 * falls inside the selection. AddChar overwrites it only when the cursor sits exactly at this
 * character's position.
 */
namespace Ralsanex.Kernos.Windows.Forms
{
	/// <summary>
	/// This char is just a FixedChar with the default value of '0'
	/// </summary>
	internal class FixedEditableChar : BaseChar
	{
		public const char FIXED_EDITABLE_CHAR_DEFAULT_VALUE = '0';

		public FixedEditableChar(char character) : base(character, true) {;}
		public FixedEditableChar() : this('0') {;}
		public FixedEditableChar(FixedEditableChar original) : this(original.CharacterValue) {;}

		public FixedEditableChar Clone()
		{
			FixedEditableChar test = new FixedEditableChar(CharacterValue);
			return test;
		}
		override public bool DeleteChar(ref int nBeginningOfChar, int nStartSelection, int nEndSelection)
		{
			if(IsWithinSelection(nBeginningOfChar, nStartSelection, nEndSelection))
			{
				CharacterValue = '0';
			}
			++nBeginningOfChar;
			return false;
		}
		override public bool AddChar(char cChar, ref int nBeginningOfChar, ref int nCursor)
		{
			bool bDeleted = false;
			// Example: with nBeginningOfChar and nCursor both 4, the value is replaced, nCursor
			// becomes 5, nBeginningOfChar stays 4, and the method returns true.
			if(nBeginningOfChar == nCursor)
			{
				CharacterValue = cChar;
				++nCursor;
				bDeleted = true;
			}
			else
			{
				// When the cursor is elsewhere, only the position moves on and the value is kept.
				++nBeginningOfChar;
			}

			return bDeleted;
		}
		public override string ToString()
		{
			return string.Format("FixedChar: Value: < {0} >, IsFixed: {1} ", CharacterValue, IsFixedLength);
		}
	}
}
