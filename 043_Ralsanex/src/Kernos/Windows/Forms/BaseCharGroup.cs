using System;
using System.Collections;
using System.Text;

namespace Ralsanex.Kernos.Windows.Forms
{
	internal class BaseCharGroup
	{
		#region Constants

		internal const char ANY_CHARACTER							= '\0';
		
		internal	const char	PARSE_DEFAULT_VALUE_IDENTIFIER				= 'D';
		internal	const char	PARSE_JUMPING_CHAR_IDENTIFIER				= 'J';
		internal	const char	PARSE_REPETITION_NB_IDENTIFIER				= 'X';
		internal	const char  PARSE_AUTO_JUMPING_CHAR_IDENTIFIER			= 'A';
		internal	const char	PARSE_VARIABLE_LENGTH_CHAR					= '*';
		internal	const char	PARSE_FIXED_LENGTH_CHAR						= 'F';
		internal	const char	PARSE_ESCAPE_CHARACTER						= '\\';
		internal	const char	PARSE_BEGIN_NON_EDITABLE_CHAR_GROUP			= '(';
		internal	const char	PARSE_END_NON_EDITABLE_CHAR_GROUP			= ')';
		internal	const char	PARSE_BEGIN_EDITABLE_CHAR_GROUP				= '[';
		internal	const char	PARSE_END_EDITABLE_CHAR_GROUP				= ']';
		internal	const char	PARSE_BEGIN_PATTERN							= '{';
		internal	const char	PARSE_END_PATTERN							= '}';
		internal	const char	PARSE_DECIMAL_SEPARATOR						= '.';
		internal	const char	PARSE_NUMBER_DECIMAL_FIXED_LEN				= '9';
		internal	const char	PARSE_NUMBER_BINARY_FIXED_LEN				= 'b';
		internal	const char	PARSE_NUMBER_OCTAL_FIXED_LEN				= 'o';
		internal	const char	PARSE_NUMBER_HEXADECIMAL_FIXED_LEN			= 'h';
		internal	const char	PARSE_NUMBER_DECIMAL_VAR_LEN				= '#';
		internal	const char	PARSE_NUMBER_BINARY_VAR_LEN					= 'B';
		internal	const char	PARSE_NUMBER_OCTAL_VAR_LEN					= 'O';
		internal	const char	PARSE_NUMBER_HEXADECIMAL_VAR_LEN			= 'H';
		internal	const char	PARSE_SIGN_INDICATOR_VAR_LEN				= 's';


		#endregion

		#region Instance variables

		/// <summary>
		/// True if the cursor can change position (editable char group) within this
		/// char group, False if it cannot.
		/// </summary>
		protected bool bIsEditable;

		/// <summary>
		/// The maximum number of chars contained in a char group.  Set to -1 for an unlimited number of
		/// characters.  Automatically incremented when a children char group is added to a native char group.
		/// </summary>
		protected int  nMaxNbChar;

		/// <summary>
		/// Holds BaseChar items; GetString, ToString and FindChar cast each element to BaseChar.
		/// </summary>
		protected ArrayList charList;
	
		#endregion

		#region Constructors

		public BaseCharGroup()
		{
			// -1 means no limit on the number of chars; IsFull checks for it.
			nMaxNbChar = -1;
			charList = new ArrayList();
		}

		/// <summary>
		/// Maps a mask character to the inclusive range of characters allowed at that position.
		/// Hexadecimal allows only '0'-'F', so lower-case letters and the characters between '9'
		/// and 'A' fall inside or outside the range by their code points alone. The sign indicator
		/// allows only '-'.
		/// </summary>
		internal static void SetCharLimits(ref BaseChar theChar, char maskChar)
		{
			if ( (maskChar == PARSE_NUMBER_BINARY_FIXED_LEN) || (maskChar == PARSE_NUMBER_BINARY_VAR_LEN) )
			{
				theChar.MaxValue = '1';
				theChar.MinValue = '0';
			}
			else if ( (maskChar == PARSE_NUMBER_DECIMAL_FIXED_LEN) || (maskChar == PARSE_NUMBER_DECIMAL_VAR_LEN))
			{
				theChar.MaxValue = '9';
				theChar.MinValue = '0';
			}
			else if ( (maskChar == PARSE_NUMBER_HEXADECIMAL_FIXED_LEN) || (maskChar == PARSE_NUMBER_HEXADECIMAL_VAR_LEN) )
			{
				theChar.MaxValue = 'F';
				theChar.MinValue = '0';
			}
			else if ( (maskChar == PARSE_NUMBER_OCTAL_FIXED_LEN) || (maskChar == PARSE_NUMBER_OCTAL_VAR_LEN) )
			{
				theChar.MaxValue = '7';
				theChar.MinValue = '0';
			}
			else if (maskChar == PARSE_SIGN_INDICATOR_VAR_LEN)
			{
				theChar.MaxValue = '-';
				theChar.MinValue = '-';
			}
			else
			{
				// Any mask character not listed above, including literal text, accepts the full
				// char range.
				theChar.MaxValue = '\uffff';
				theChar.MinValue = BaseCharGroup.ANY_CHARACTER;
			}
		}

		/// <summary>
		/// Copy constructor copies only the limit and the editable flag; charList is left null,
		/// unlike Clone which copies the list.
		/// </summary>
		public BaseCharGroup (BaseCharGroup original)
		{
			nMaxNbChar		= original.nMaxNbChar;
			bIsEditable		= original.bIsEditable;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Clone this object.
		/// </summary>
		/// <returns>New clone of this object, identical to this object but not the same reference.</returns>
		public BaseCharGroup Clone ()
		{
			BaseCharGroup c = new BaseCharGroup();
			c.bIsEditable = this.bIsEditable;
			c.nMaxNbChar = this.nMaxNbChar;
			// ArrayList.Clone is shallow: the new group shares the same BaseChar objects as this
			// one.
			c.charList = (ArrayList)charList.Clone();
			return c;
		}
		
		/// <summary>
		/// Clears the char list.
		/// </summary>
		public void Clear()
		{
			charList.Clear();
		}

		public bool IsEditable
		{
			get
			{
				return bIsEditable;
			}
		}

		/// <summary>
		/// Get the closest editable char position relative to the position
		/// given as input.
		/// </summary>
		/// <param name="nBeginningOfCharGroup"> [in,ref] Value that was passed into this function is the
		/// start position of the char group in the text field. If the return boolean value is true then,
		/// value is changed to the beginning position of the closest editable position relative to the 
		/// position given as input.</param>
		/// <param name="nCursor"> [in,ref] Value that was passed into this function is the position 
		/// relative to which the closest editable position is searched.  If the return boolean value is true 
		/// then, value is changed to the position of the cursor in the text field after the call to this 
		/// function.</param>
		/// <param name="nSearchForward"> [in] Search forward position (true) or backward position (false).</param>
		/// <returns>Return boolean true if an editable char position is found and updated within this char group,
		/// return false if no further editable position is found in this char group.</returns>
		public virtual bool GetClosestEditableCharPos(ref int nBeginningOfCharGroup, ref int nCursor, bool nSearchForward)
		{
			return false;
		}
		public virtual bool GetClosestEditableCharPos(ref int nBeginningOfCharGroup, ref int nCursor)
		{
			return false;
		}

		public virtual bool AddCharAt( char cChar, ref int nBeginningOfCharPos, ref int nCursor, 
			ref int nCharCountDelta )
		{
			return false;
		}

		public virtual bool IsJumpingChar (ref bool bIsJumpingChar, ref int nBeginCharGroup, 
			int nCursor, char cCharCode)
		{
			return false;
		}

		/// <summary>
		/// The only functional difference between DeleteCharGroupCharacters (3 overloads) and
		/// SetToDefault is that the delete function will delete all characters from a char group,
		/// leaving a text field unformmated in a char group that has at least one non-obligatory
		/// usable character.  Whereas those chars are all set to default character value by SetToDefault.
		/// These function works on all char of its char group from nStartSelection to nEndSelection
		/// if nEndSelection is negative then it deletes the total number of char of the char group.
		/// </summary>
		/// <param name="nBeginningOfCharGroup"> [in, out] Position at the beginning of the char group.</param>
		/// <param name="nCharCountDelta"> [out] Number of character in this char group that  we deleted, in fact
		/// difference between total number of char before all deletion in this character group and after
		/// all deletion in char group.</param>
		/// <param name="nStartSelection"> [in] Index in which to start deletion, related to the nBeginningOfCharGroup index.</param>
		/// <param name="nEndSelection"> [in] Index where to stop deletion, related to the nBeginningOfCharGroup index.
		/// If negative all char of the current char group and his children after nStartSelection are deleted.
		/// Optional parameter that defaults to -1.</param>
		/// <param name="bSetToDefault"> [in] True use the SetToDefault function instead.
		/// Optional parameter that defaults to False.</param>
		/// <returns>Return boolean true if characters are deleted within this char group,
		/// return false if no character is deleted within this char group.</returns>
	
		public virtual bool DeleteCharGroupCharacters ( ref int nBeginningOfCharGroup, 
			ref int nCharCountDelta, int nStartSelection, int nEndSelection, bool bSetToDefault)
		{
			return false;
		}

		
		/// See DeleteCharGroupCharacters For more Info
		public virtual bool DeleteCharGroupCharacters ( ref int nBeginCharGroup, ref int nCharCountDelta ) 
		{
			return DeleteCharGroupCharacters( ref nBeginCharGroup, ref nCharCountDelta,0,-1,false);
		}

		/// See DeleteCharGroupCharacters For more Info
		public virtual bool DeleteCharGroupCharacters ( ref int nBeginCharGroup, ref 
			int nCharCountDelta, int nStartSelection) 
		{
			return DeleteCharGroupCharacters( ref nBeginCharGroup, ref nCharCountDelta, nStartSelection,-1,false);
		}

		/// See DeleteCharGroupCharacters For more Info
		public virtual bool DeleteCharGroupCharacters ( ref int nBeginCharGroup, ref 
			int nCharCountDelta, int nStartSelection, int nEndSelection) 
		{
			return DeleteCharGroupCharacters( ref nBeginCharGroup, ref nCharCountDelta, 
				nStartSelection, nEndSelection, false);
		}
		/// <summary>
		/// Number of Character that composed the current String.
		/// </summary>
		/// <returns>Number of character in the current String.</returns>
		public int GetNumberOfChar() {
			return charList.Count; 
		}

		internal static string GetAdaptedMaskForRegionalOptions(string MaskString)
		{
			bool		bEscapingMaskChar = false;

			char		cMaskChar		= '\0';

			char[] MaskChar = MaskString.ToCharArray();

			StringBuilder strTmp = new StringBuilder();
			for(int k = 0; k < MaskChar.Length; k++)
			{
				cMaskChar = MaskChar[k];
				
				// Only an unescaped '.' is replaced; an escaped one stays a literal dot in the
				// adapted mask.
				if ( (MaskChar[k] == PARSE_DECIMAL_SEPARATOR) && (!bEscapingMaskChar) )
				{
					// Formats 1.1 with the current culture, so the character at index 1 is the
					// local decimal separator, such as ',' under a French culture.
					string s = (1.1).ToString("0.0");
					cMaskChar = s[1];
				}

				// The escape flag lasts for exactly one character, so "\\\\." escapes the second
				// backslash and the dot is still localized.
				bool bWasEscaping = bEscapingMaskChar;
				bEscapingMaskChar = false;

				// The escape character itself is kept in the output, so later mask parsing still
				// sees the escape.
				if ( (MaskChar[k] == PARSE_ESCAPE_CHARACTER) && (!bWasEscaping) )
					bEscapingMaskChar = true;
				
				strTmp .Append(cMaskChar);
			}

			return ( strTmp.ToString() );
		}
		/// <summary>
		/// Set the pattern of this string by browsing firts the string characters. It means that:
		/// - when we have "[" it means we have a group of editable or non-editable chars.
		/// - when we have "(" it means we have a group of fixed length editable or non-editable chars.
		/// In general it parse strMaskString, while creating left and right groups of characters.
		/// </summary>
		/// <param name="strMaskString">[in] string that contain the pattern</param>
		/// <param name="nCharCountDelta">[out] Change in number of char in edit field from current content,
		/// allows caller to update CurrPosInTxTField accordingly</param>
		/// <returns>Returns true if no errors have been detected while parsing,
		/// otherwise it returns false</returns>
		/// 
		public virtual bool ParseMaskString(string strMaskString, ref int nCharCountDelta)
		{
			return false;
		}

		/// <summary>
		/// To find a char in a char group.
		/// </summary>
		/// <param name="beginningOfChar">[in] position in the text field where the char group begins.</param>
		/// <param name="Cursor">[in] Position in the text field of the char that we search.</param>
		/// <param name="cChar">[in] Char tested.</param>
		/// <returns>Returns true if the char was find else it returns false.</returns>
		public bool FindChar ( ref int beginningOfChar, ref int Cursor, char cChar )
		{
		
			bool found = false;

			// beginningOfChar is used as a list index, not a text field position; IsChar may
			// change i through the ref, which moves the loop.
			for (int i = beginningOfChar; i < ( charList.Count ); i++ )
			{
				BaseChar tempChar = (BaseChar) charList[i];
				if ( tempChar.IsChar ( ref i, ref Cursor, cChar ) == true )
				{
					found = true;
					break;
				}
			}

			return found;
		}


		/// <summary>
		/// Get the selected range in the current char group and his childrens.
		/// </summary>
		/// <param name="beginningOfCharGroup">[in, ref] Make the value to be into the first char position
		/// of the next char group.</param>
		/// <param name="startSel">[out, ref] Beginning of the range</param>
		/// <param name="endSel">[out, ref] End of the range</param>
		/// <returns>Returns always true.</returns>

		public bool GetCharGroupSelectedRange ( ref int beginningOfCharGroup, ref int startSel, 
			ref int endSel ) {
			
			startSel = beginningOfCharGroup;
		
			// A fixed length char is selected alone (one char wide); otherwise the whole group,
			// from its start to the start of the next group, is selected.
			if ( isFixedLengthChar( beginningOfCharGroup, beginningOfCharGroup ) == true ) 
			{
				endSel = startSel+1;	
				setCursorToNextCharGroup( ref beginningOfCharGroup, true);
			}
			else
			{
				setCursorToNextCharGroup( ref	beginningOfCharGroup, true);
				endSel = beginningOfCharGroup;
			}
			
			return true;	
		}	
		/// <summary>
		/// Transform a char group in a string.
		/// </summary>
		/// <returns> Returns the string of chars corresponding the char group.</returns>
		
		public string GetString () {

			StringBuilder str = new StringBuilder();
			foreach(BaseChar theChar in charList)
				str.Append(theChar.CharacterValue);
			return str.ToString();
		}
		
		public virtual void SetToDefault( ref int nBeginningOfCharGroup, 
			ref int nCharCountDelta, bool bForceDefault)
		{
		}

		public virtual void SetToDefault( ref int nBeginningOfCharGroup, 
			ref int nCharCountDelta)
		{
			SetToDefault(ref nBeginningOfCharGroup, ref nCharCountDelta, false);
		}

		/// <summary>
		/// Check if the current char group and his children have a non-selected character range.
		/// </summary>
		/// <param name="nBeginningOfCharGroup"> [in, ref] (Default) hold the value to the first char position
		/// of the current char group.</param>
		/// <param name="nStartSelection"> [in] Beginning of the range.</param>
		/// <param name="nEndSelection"> [in] End of the range.</param>
		/// <param name="bIncludeFirstUsableSpace"> [in] If true, the first fixed length char found after
		/// the selected range will be considered as an selected char.</param>
		/// <param name="bSearchForward"> [in] Describe the cursor (Right or Left).</param>
		/// <returns>Returns true if the char group and his children are not in the selected range,
		/// else it returns false.</returns>
		
		protected bool isWithinSelection (int nBeginningOfCharGroup, int nStartSelection, 
			int nEndSelection, bool bIncludeFirstUsableSpace, bool bSearchForward) {

			bool nothingSelected = false;

			// first and second bound this group in the text field: forward, [begin, begin + count
			// - 1]; backward, [begin - count, begin].
			int second = nBeginningOfCharGroup;
			int first = nBeginningOfCharGroup;

			if ( bSearchForward ) {
				setCursorToNextCharGroup( ref second, bSearchForward);	
			
				// Keeps the position just past the group only when the first usable space is
				// included and the group's first char is not fixed length. Example: begin 4, 3
				// chars gives second 7, or 6 after the decrement.
				if ( (!bIncludeFirstUsableSpace) || ( isFixedLengthChar( first , first ) ) )
					second--;
			}
			else {
				setCursorToNextCharGroup( ref first, bSearchForward);
			}

			// An nEndSelection of -1 counts as open-ended, so any start at or before the group's
			// end matches.
			if ( nStartSelection <= second ) {
				if ( (first < nEndSelection) || 
					( (nStartSelection == nEndSelection) && 
					(nStartSelection >= first) ) || ( nEndSelection == -1) ) {
						nothingSelected = true; 
				}
			}
		
			return nothingSelected;
		}

		/// <summary>
		/// Know if the string is full.
		/// </summary>
		/// <returns>Returns true if the string is full else it returns false.</returns>
		
		protected bool IsFull 
		{
			get
			{
				// An unlimited group (-1) is never full, whatever its char count.
				return ( (this.GetNumberOfChar() >= this.MaxNumberOfChars) 
					&& ( this.MaxNumberOfChars != -1 ) );
			}
		}

		/// <summary>
		/// Know If the current Char is fixed Length or not.
		/// </summary>
		/// <returns>Returns true if the current Char is fixed length else it returns false.</returns>
		
		protected bool isFixedLengthChar (int nBeginningOfCharGroup, int nCursor) {
			
			bool fixedLength = false;

			// Converts a text field position to an index in this group; positions outside the
			// group return false.
			int index = nCursor - nBeginningOfCharGroup;

			if ( ( index >= 0 ) && ( index <  this.GetNumberOfChar() ) )
			{
				BaseChar curChar = charList[index] as BaseChar;
				if (curChar != null) 
				{
					fixedLength = curChar.IsFixedLength;
				}
			}

			return fixedLength;
		}

		/// <summary>
		/// Determines if the char at position nCursor within the char group is a fixed length char.
		/// </summary>
		/// <param name="bIsFixedLengthChar"> [out]Set to true is character at position nCursor in this char group 
		/// is a fixed length character, set to false if character at position nCursor is not a fixed length character. </param>
		/// <param name="nBeginningOfCharGroup"> [in, ref] (Default) hold the value to the first char position
		/// of the current char group.</param>
		/// <param name="nCursor">Position to test in  the text field.</param>
		/// <returns>Returns true if this object handled the action, false otherwise.</returns>
		
		public bool IterativeIsFixedLengthChar ( ref bool bIsFixedLengthChar, ref int nBeginningOfCharGroup, int nCursor) {
			bool bCharGroupFound = false;
			bIsFixedLengthChar = false;

			// A cursor is treated as a collapsed selection; if it is outside this group,
			// nBeginningOfCharGroup moves past the group so the caller can try the next one.
			if (true == isWithinSelection(nBeginningOfCharGroup, nCursor, nCursor, false, true)) 
			{
				bCharGroupFound = true;
				bIsFixedLengthChar = this.isFixedLengthChar (nBeginningOfCharGroup, nCursor);
			}
			else
			{
				this.setCursorToNextCharGroup (ref nBeginningOfCharGroup, true);
			}

			return bCharGroupFound;
		}

		/// <summary>
		/// Set the cursor at the end of the char group. 
		/// Calls setCursorToNextCharGroup(ref nBeginningOfCharGroup,true);
		/// </summary>
		/// <param name="nBeginningOfCharGroup"> [in, ref] (Default) hold the value to the first char position
		/// of the current char group.Update this value to set the cursor in the good position.</param>
		/// <returns>Returns always true.</returns>
		
		protected bool setCursorToNextCharGroup ( ref int nBeginningOfCharGroup ) {
			return ( setCursorToNextCharGroup ( ref nBeginningOfCharGroup, true));
		}

		/// <summary>
		/// Calculate the position in the text field of the next char of the char group.
		/// </summary>
		/// <param name="nBeginningOfCharGroup"> [in, ref] (Default) hold the value to the first char position
		/// of the current char group.Update this value to set the cursor in the good position.</param>
		/// <param name="bSearchForward"> Describe the cursor (Right or Left).</param>
		/// <returns>Returns true</returns>
		
		protected bool setCursorToNextCharGroup ( ref int nBeginningOfCharGroup, bool bSearchForward )
		{
			// Moves by the current char count, not by MaxNumberOfChars, so an empty group moves
			// the position by zero.
			if ( bSearchForward == true ) {
				nBeginningOfCharGroup = nBeginningOfCharGroup + GetNumberOfChar(); 
			}
			else {
				nBeginningOfCharGroup = nBeginningOfCharGroup - GetNumberOfChar(); 
			}
			
			return true;
		}

		/// <summary>
		/// Set the selection state for the selected char group in the text field.
		/// </summary>
		/// <param name="nBeginningOfCharGroup"> [in, ref] (Default) hold the value to the first char position
		/// of this char group.</param>
		/// <param name="nCursor"> [in, ref] cursor position in the text field before the call.</param>
		/// <param name="nSelectionStart"> [out, ref] selection start index in the text field before the call.</param>
		/// <param name="nSelectionEnd">[out, ref] selection end index in the text field after the call.</param>
		/// <param name="bCursorInSameGroup"> [out, ref] True, the cursor stay the same group, else False.</param>
		/// <returns>Returns always false.</returns>
		
		public virtual bool SetSelectionState ( ref int nBeginningOfCharGroup, ref int nCursor, ref int nSelectionStart, 
			ref int nSelectionEnd, ref bool bCursorInSameGroup ) {
			
			// Includes the first usable space, so a cursor just after the group counts as within
			// it; the cursor then moves to the start of the next group.
			if ( isWithinSelection( nBeginningOfCharGroup, nCursor, nCursor, true, true) == true ) 
			{
				bCursorInSameGroup	= false;
				setCursorToNextCharGroup ( ref nBeginningOfCharGroup, true);										
				nCursor	= nBeginningOfCharGroup;
				
			}
			else {
				setCursorToNextCharGroup ( ref nBeginningOfCharGroup, true);
				bCursorInSameGroup	= true;
			}

			return false;
		}
		
		/// Get/Set the maximum number of chars in this Char Group.
		public int	MaxNumberOfChars 
		{
			get
			{
				return nMaxNbChar; 
			}
			set
			{
				nMaxNbChar=value;
			}
		}

		/// Get the maximum number of chars in this CharGroup.
		public int GetMaxNumberOfChars() 
		{
			return MaxNumberOfChars;
		}

		/// Set the maximum number of chars in this CharGroup.
		public void	SetMaxNumberOfChars( int nMaxNumChar )
		{
			MaxNumberOfChars=nMaxNumChar;
		}
		
		// Increment the maximum number of chars in this CharGroup.
		public void IncrementMaxNumberOfChars () 
		{
			// Turns the unlimited marker into a count first, so the first child added gives a
			// limit of 1, not 0.
			if (-1 == nMaxNbChar) 
			{ 
				nMaxNbChar = 0; 
			}
			nMaxNbChar++; 
		}
		
		/// <summary>
		/// Delete a char in the char group.
		/// </summary>
		/// <param name="index"> [in] Index of the char to delete.</param>
		protected virtual void deleteChar(int index)
		{
			// An index past the end is ignored; a negative index is not checked here.
			if (charList.Count > index)
			{
				charList.RemoveAt(index);
			}
		}
		
		/// <summary>
		/// Trasform the Char group as a native string.
		/// </summary>
		/// <returns>Return a string representation of the char group.</returns>
		public override string ToString()
		{
			StringBuilder str = new StringBuilder();
			foreach (BaseChar theChar in charList)
				str.Append(theChar.CharacterValue.ToString());
			return str.ToString();
		}

		#endregion
	}
}
