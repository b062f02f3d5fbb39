/*
 * A single editable character slot that takes one typed char when the cursor is on it and reports
 * whether a delete selection covers it; otherwise it advances the running position.
 */
using System;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	internal class VariableEditableChar : BaseChar
	{
		public VariableEditableChar(char character)
			:base(character, false)
		{
		}

		public VariableEditableChar()
			:this('\0')
		{

		}

		public VariableEditableChar(VariableEditableChar original)
			:base(original.CharacterValue)
		{
		}

		public VariableEditableChar Clone()
		{
			VariableEditableChar result = new VariableEditableChar(CharacterValue);
			return result;
		}

		/// <summary>
		/// Only reports whether the char falls in the selection and keeps the value.
		/// nBeginningOfChar advances by one in every case, so the caller's walk moves on to the
		/// next char.
		/// </summary>
		public override Boolean DeleteChar(ref int nBeginningOfChar, int nStartSelection, int nEndSelection)
		{
			bool bResult = false;
			if(IsWithinSelection(nBeginningOfChar, nStartSelection, nEndSelection) == true)
			{
				bResult = true;
			}
			nBeginningOfChar++;
			return bResult;
		}
		/// <summary>
		/// When the cursor is at this slot, writes cChar and moves the cursor past it. Otherwise
		/// only the position advances and false is returned.
		/// </summary>
		public override Boolean AddChar(char cChar, ref int nBeginningOfChar, ref int nCursor)
		{
			bool bReturnValue = false;
			// Add requested character...
			if(nBeginningOfChar == nCursor)
			{
				CharacterValue = cChar;
				nCursor = nCursor + 1;
				bReturnValue = true;
			}
			else
			{
				nBeginningOfChar = nBeginningOfChar + 1;
			}
			return bReturnValue;
		}

		public override string ToString()
		{
			string strRet = String.Format("FixedChar: Value: < {0} >, IsFixed: {1} ", CharacterValue, IsFixedLength);
			return strRet;
		}
	}
}
