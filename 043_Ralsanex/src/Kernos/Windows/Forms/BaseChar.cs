using System.Text;

namespace Ralsanex.Kernos.Windows.Forms
{
	/// <summary>
	/// This class is here for internal use only. It is used with the masked textbox so users can add masked characters to the masked textbox dynamically.
	/// </summary>
	internal class BaseChar
	{
		/// <summary>
		/// STRING_INDEX_END and STRING_INDEX_NOT_FOUND share the value -1, so a caller cannot tell
		/// them apart by value.
		/// </summary>
		public const int STRING_INDEX_BEGINNING = 0;
		public const int STRING_INDEX_END = (-1);
		public const int STRING_INDEX_NOT_FOUND = (-1);

		private char cCharacterValue;

		private bool bFixedLength;

		private char	minValue;
		private char	maxValue;
		public char MinValue
		{
			get { return minValue; }
			// The setter clamps the current character up to the new minimum, but nothing checks
			// that the minimum stays at or below MaxValue.
			set {
				minValue = value;	
				//We want to assume that the min was set after the cCharacterValue. This means it should also adjust this value
				if(cCharacterValue < minValue)cCharacterValue = minValue;
			}
		}
		public char MaxValue
		{
			get { return maxValue; }
			// The setter clamps the current character down to the new maximum. If MinValue is
			// later set above it, the character moves up past this maximum.
			set { 
				maxValue = value;
				//We want to assume that the max was set after the cCharacterValue. This means it should also adjust this value.
				if(cCharacterValue > maxValue)cCharacterValue = maxValue;
			}
		}
	
		/// <summary>
		/// This constructor does not apply MinValue or MaxValue, since both start at the null
		/// character and the clamping happens only in their setters.
		/// </summary>
		public BaseChar(char character, bool fixedLength)
		{
			cCharacterValue = character;
			bFixedLength = fixedLength;
		}
		public BaseChar(char character) : this(character, true) {}
		public BaseChar(bool fixedLength) : this((char)0, fixedLength) {}
		public BaseChar() : this((char)0, true) {}
		/// <summary>
		/// Only the character and the fixed flag are copied. The copy's minimum and maximum stay at
		/// the null character.
		/// </summary>
		public BaseChar(BaseChar original) : this(original.cCharacterValue, original.bFixedLength) {}


		/// <summary>
		/// Equality ignores MinValue and MaxValue, so two instances with different ranges can
		/// compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			BaseChar bcObj = obj as BaseChar;

			if(null == bcObj) return false;

			//we want to return true if the fix state and the char is the same.
			return bcObj.bFixedLength == this.bFixedLength && bcObj.cCharacterValue == this.cCharacterValue;
		}
		public override int GetHashCode()
		{
			// The hash is the first UTF-8 byte of the character, so characters that share a lead
			// byte share a hash. Because the fixed flag is not hashed, equal objects still always
			// hash alike.
			char[] cCharArray = new char[1];
			cCharArray[0] = cCharacterValue;

			return System.Text.UTF8Encoding.UTF8.GetBytes(cCharArray)[0];
		}
		public override string ToString()
		{
			return cCharacterValue.ToString();
		}
		/// <summary>
		/// Deletes the character at the beginning of the character index specified if it is within the selection area.
		/// If it is outside the selection area then made not changes to the character.
		/// In either case the start of the character index is incremented.
		/// </summary>
		/// <param name="beginningOfChar">
		/// The pointer to the start of the character. This will get incremented no matter if the character was in the selection area or not.
		/// </param>
		/// <param name="startSelection">The start of the selection.</param>
		/// <param name="endSelection">The end of the selection.</param>
		/// <returns>True if the character is fixed and the "delete" was not done, false otherwise.</returns>
		virtual public bool DeleteChar(ref int beginningOfChar, int startSelection, int endSelection)
		{
			// The base class never edits anything. It only moves the index past itself so the
			// caller can walk a sequence of characters.
			++beginningOfChar;
			return false;
		}
		/// <summary>
		/// Adds the character to the this character, if this character is within the selection.
		/// Also adjusts the BeginningOfChar and the nCursor, but only if it is within the selection.
		/// </summary>
		/// <param name="cChar">The char to add.</param>
		/// <param name="BeginningOfChar">The beginning of the character, this gets incremented by 1 if the char added was not within the selection.</param>
		/// <param name="nCursor">The cursor position, this gets incremented by 1 if the char added was within the selection.</param>
		/// <returns>True if no characters were deleted, false otherwise.</returns>
		virtual public bool AddChar(char cChar, ref int BeginningOfChar, ref int nCursor)
		{
			// The base class never takes input. It passes the character to the next position by
			// advancing the index and leaving the cursor alone.
			++BeginningOfChar;
			return false;
		}

		/// <summary>
		/// Gets and Sets the character value.
		/// </summary>
		public char CharacterValue
		{
			get { return cCharacterValue; }
			set { cCharacterValue = value; }
		}
		/// <summary>
		/// Gets if the character editable or not.
		/// </summary>
		public bool IsFixedLength
		{
			get { return bFixedLength; }
		}

		/// <summary>
		/// Determines if the char is in the selection for editing.
		/// </summary>
		/// <param name="beginningOfChar">The beginning of the char we are reference.</param>
		/// <param name="startSel">The start of the selection.</param>
		/// <param name="EndSel">The end of the selection.</param>
		/// <returns>True if it is in the selection, false otherwise.</returns>
		protected static bool IsWithinSelection(int beginningOfChar, int startSel, int EndSel)
		{
			//If it is between the start and end of selection its in the selection
			bool bWithin = false;
			// The rule is startSel <= index and (index < EndSel, or an empty selection sitting
			// exactly on index, or EndSel == -1). So with start 2 and end 2, index 2 is inside and
			// index 3 is not.
			if(  startSel <= beginningOfChar && 
				(beginningOfChar < EndSel ||
				//we want to make sure that in the case that the cursor is exactly between two characters for fixed characters
				//that the fixed characters will still get used

				//In this case the start and end are the same and the beginning of char is equal to them
				startSel == EndSel && EndSel == beginningOfChar ||
				//If the end selection is -1, nothing is selected so all chars from the start of the selection on are in editable mode.
				EndSel == -1))
			{
				bWithin = true;
			}

			return bWithin;
		}

		/// <summary>
		/// Determines if the char character we are passing matches that in this character
		/// </summary>
		/// <param name="beginningOfChar">The index into the character that will be edited by the user.</param>
		/// <param name="Cursor">The index into the current cursor position</param>
		/// <param name="cChar">The char character we are passing matches that in this character</param>
		/// <returns>True of they match, false otherwise.</returns>
		virtual public bool IsChar(ref int beginningOfChar, ref int Cursor, int cChar)
		{
			bool isChar = false;
			//This only applies at the cursor position
			if(IsWithinSelection(beginningOfChar, Cursor, Cursor))
			{
				if(CharacterValue == cChar)
				{
					isChar =  true;
				}
				else
				{
					// On a mismatch the cursor moves past this character, so the next character in
					// the sequence becomes the one that is compared.
					++Cursor;
				}
			}
			++beginningOfChar;
			return isChar;
		}
	}
}
