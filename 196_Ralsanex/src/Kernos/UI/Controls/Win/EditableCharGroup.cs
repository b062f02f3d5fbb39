using System;
using System.Collections;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	/// <summary>
	/// Specialized container of chars to be parsed and checked against action to be performed
	/// </summary>
	internal class EditableCharGroup: BaseCharGroup
	{
		/// <summary>
		/// Pre condition:  The only thing this object knows about itself is defined in class BaseCharGroup.
		/// The string parser which will parse the user's command will make a local instance of this class,
		/// then will populate it via parsing the mask string.  After this, this instance and BaseChar
		/// instances contained in the m_charList list inside this instance contain everything this object
		/// knows about itself.
		/// </summary>
		public EditableCharGroup()
		{
			// Editable groups are the only ones marked editable; BaseCharGroup defaults to false.
			m_bIsEditable	= true;
		}

		/// <summary>
		/// The copy constructor.
		/// The clone method should be used instead.
		/// </summary>
		/// <param name="original">The object to copy</param>
		public EditableCharGroup(EditableCharGroup original)
		{
			m_DefaultValueString = original.m_DefaultValueString;
			// The mask string and mask start index are not copied, so a copy uses the empty mask
			// and the default start index of 1 when inserting variable characters.
			m_charList = (ArrayList) original.m_charList.Clone();
			m_nMaxNbChar = original.m_nMaxNbChar;
			m_bIsEditable = true;
		}
	
		/// <summary>
		/// Clone method
		/// </summary>
		/// <returns>A copy of this instance</returns>
		public EditableCharGroup Clone()
		{
			EditableCharGroup ReturnObject = new EditableCharGroup();
			ReturnObject.m_DefaultValueString = this.m_DefaultValueString;
			ReturnObject.m_bIsEditable = true;
			ReturnObject.m_charList = (ArrayList) this.m_charList.Clone();
			ReturnObject.m_nMaxNbChar = this.m_nMaxNbChar;
			ReturnObject.m_maskForThisGroup = this.m_maskForThisGroup;
			ReturnObject.m_maskStartIndex = this.m_maskStartIndex;

			return ReturnObject;
		}

	

		#region overridden methods
		
		/// <summary>
		/// Overriden - Delete the selection within editable chars (see deleted method)
		/// </summary>
		/// <param name="nBeginningOfCharGroup">The index of the beginning of the char group</param>
		/// <param name="nCharCountDelta">Keeps track of chars inserted (see)</param>
		/// <param name="nStartSelection">Beginning position of selection</param>
		/// <param name="nEndSelection">End position of selection</param>
		/// <param name="bSetToDefault">Specifies if we should change the chars to their default values</param>
		/// <returns>True if within bounds</returns>
		public override bool DeleteCharGroupCharacters(ref int nBeginningOfCharGroup, ref int nCharCountDelta, int nStartSelection, int nEndSelection, bool bSetToDefault)
		{
			bool bResult = false;

			// Store the old index of the beginning of group
			int nOldBeginCharGroup = nBeginningOfCharGroup;

			// The group start is moved to the next group first, while the old value is kept for
			// the selection test and the per-character positions.
			setCursorToNextCharGroup(ref nBeginningOfCharGroup);

			// This method does not take cares of numeric counters
			if (isWithinSelection(nOldBeginCharGroup, nStartSelection, nEndSelection, false, true))
			{
				bResult = true;
				int nIndex = 0;

				// The index moves forward only when no character was removed, because RemoveAt
				// shifts the later elements down into the current index.
				while (nIndex < m_charList.Count)
				{
					// Do the deletion
					BaseChar charTemp = (BaseChar) m_charList[nIndex];

					// Each DeleteChar advances nOldBeginCharGroup by one, even after a removal.
					// The position therefore still follows the original layout of the group.
					bool bDelete = charTemp.DeleteChar(ref nOldBeginCharGroup, nStartSelection, nEndSelection);
					if(bDelete)
					{
						base.deleteChar(nIndex);
						// We deleted a character
						nCharCountDelta--;
					}
					else
						nIndex++;
				}
				if(bSetToDefault)
				{
					// The default is applied starting from the next group's position, because
					// nBeginningOfCharGroup was already moved forward above.
					SetToDefault(ref nBeginningOfCharGroup, ref nCharCountDelta, false);
				}
			}
			
			return bResult;
		}
	
		/// <summary>
		/// Overriden - Wrapper - Delete the chars in the group
		/// </summary>
		/// <param name="nBeginCharGroup">Beginning of group position in the global string</param>
		/// <param name="nCharCountDelta">Keeps track of chars inserted (see)</param>
		/// <returns>Specifies whether the function is successful or not</returns>
		public override bool DeleteCharGroupCharacters(ref int nBeginCharGroup, ref int nCharCountDelta)
		{
			return DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta, BaseChar.STRING_INDEX_BEGINNING, BaseChar.STRING_INDEX_END, false);
		}

		/// <summary>
		/// Overriden - Wrapper - Delete the chars in the group
		/// </summary>
		/// <param name="nBeginCharGroup">Beginning of group position in the global string</param>
		/// <param name="nCharCountDelta">Keeps track of chars inserted (see)</param>
		/// <param name="nStartSelection">Beginning position of the selection</param>
		/// <returns>Specifies whether the function is successful or not</returns>
		public override bool DeleteCharGroupCharacters(ref int nBeginCharGroup, ref int nCharCountDelta, int nStartSelection)
		{
			return DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta, nStartSelection, BaseChar.STRING_INDEX_END, false);
		}


		/// <summary>
		/// Overriden - Wrapper - Delete the chars in the group
		/// </summary>
		/// <param name="nBeginCharGroup">Beginning of group position in the global string</param>
		/// <param name="nCharCountDelta">Keeps track of chars inserted (see)</param>
		/// <param name="nStartSelection">Beginning position of the selection</param>
		/// <param name="nEndSelection">End position of the selection</param>
		/// <returns>Specifies whether the function is successful or not</returns>
		public override bool DeleteCharGroupCharacters(ref int nBeginCharGroup, ref int nCharCountDelta, int nStartSelection, int nEndSelection)
		{
			return DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta, nStartSelection, nEndSelection, false);
		}

		#endregion overridden methods

		/// <summary>
		/// Overridden - Set this group to its default value (if any)
		/// </summary>
		/// <param name="nBeginCharGroup">Position of the group in the resulting string</param>
		/// <param name="nCharCountDelta">Keeps track of chars inserted or deleted (see)</param>
		/// <param name="bForceDefault">Specifies clearing un-default or not</param>
		/// <remarks>
		/// This overloaded method over-rides the default string value of the character(s)
		/// with what the user has specified.
		/// </remarks>
		public override void SetToDefault(ref int nBeginCharGroup, ref int nCharCountDelta, bool bForceDefault)
		{
			// If we want to force the group to its default value
			if(bForceDefault)
			{
				// Remove any non default character, whatever this takes
				DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta);
			}

			// We set to default only if we don't contain any char or if we contain only valid fixed editable chars
			if (GetNumberOfChar() <= 0 || (isFixedLengthChar(nBeginCharGroup, nBeginCharGroup) && false != bForceDefault))
			{
				// Store our default value in a local variable
				int nDefaultValueLength = m_DefaultValueString.Length;

				// Get the beginning value for this group
				int nBeginningValueGroup = nBeginCharGroup;
				
                // First we do a reverse insertion of our string and set everything	
				for(int ii=nDefaultValueLength - 1; ii >= 0; ii--)
				{
					// The characters are inserted from last to first at the same cursor. Each
					// insertion lands in front of the ones before it, so the string comes out in
					// its original order. For example, "12" inserts '2' and then '1'.
					AddCharAt(m_DefaultValueString[ii], ref nBeginCharGroup, ref nBeginningValueGroup, ref nCharCountDelta);
				}
			}
		}

		/// <summary>
		/// Overridden - Wrapper - Set this group to its default value (if any)
		/// </summary>
		/// <param name="nBeginCharGroup">Position of the group in the resulting string</param>
		/// <param name="nCharCountDelta">Keeps track of chars inserted or deleted (see)</param>
		public override void SetToDefault(ref int nBeginCharGroup, ref int nCharCountDelta)
		{
			SetToDefault(ref nBeginCharGroup, ref nCharCountDelta, false);
		}

		/// <summary>
		/// Overriden - Add the char in the list
		/// </summary>
		/// <param name="cChar">Char to add</param>
        /// <param name="nBeginningOfCharPos">Position of the group in the resulting string</param>
        /// <param name="nCursor">Current position where to add/delete (the cursor position)</param>
        /// <param name="nCharCountDelta">Delta displayed chars in the resulting string</param>
        /// <returns>True if the char was successfully added, false otherwise</returns>
		public override bool AddCharAt(char cChar, ref int nBeginningOfCharPos, ref int nCursor, ref int nCharCountDelta)
		{
			// Sanity
			bool bResult = false;

			if(isWithinSelection(nBeginningOfCharPos, nCursor, nCursor, true, true))
			{
				// If we're planning on adding character into a known space
				if (isFixedLengthChar(nBeginningOfCharPos, nBeginningOfCharPos))
				{
					// Check each chars of the group
					for(int ii=0; (ii>=0) && ii < GetNumberOfChar(); ii++)
					{
						// Get the required char
						BaseChar charTemp = (BaseChar) m_charList[ii];

						// If it's a Ctype char, come with a ctype check
						bool bTypeCheckOk = false;
						
						// A MaxValue of 'F' marks a hex character. Letters are checked in both
						// cases, and digits from MinValue to '9', because the range '0'..'F' would
						// also let through ':' to '@'.
						if(charTemp.MaxValue == 'F')
						{
                            // If we are inserting Alpha characters we want to make sure they are in the correct ranges
							if ((cChar >= 'A' && cChar <= 'F')  ||
							    (cChar >= 'a' && cChar <= 'f') ||
							    (cChar >= charTemp.MinValue && cChar <= '9'))
								bTypeCheckOk = true;
						} 
						else 
						// normal decimal logic
						{
							if(cChar >= charTemp.MinValue && cChar <= charTemp.MaxValue)
							{
								bTypeCheckOk = true;
							}
						}

						// Type check reaffirmed
						if(bTypeCheckOk || nBeginningOfCharPos != nCursor)
						{
							// The char should be types as FixedEditableChar
							bResult = charTemp.AddChar(cChar, ref nBeginningOfCharPos, ref nCursor);
							// The first fixed character whose position matches the cursor takes
							// the character; earlier characters only move the position forward.
							if(bResult)
								break; // Success
						}
						else
						{
							bResult = false;
							// The character at the cursor failed its type check, which stops the
							// loop; characters before the cursor are not type checked.
							break; // Failed type check, no more loop
						}
					}
				}
                else
                {
                    // If we're lucky enough to deal with a Variable length char 
                    if (!IsFull)
					{
						VariableEditableChar charNew = getNewVariableChar();
						if(null != charNew)
						{
							int nIterator = 0;  // This is a counter that will help in finding the 
							// correct mask to use (from m_maskForThisGroup)
							int nCursorIterator = nBeginningOfCharPos;
							// This walks from the group start to the cursor, so nIterator becomes
							// the list index at the cursor, capped at the current count.
							for (; ((nCursorIterator < nCursor) && (nIterator < m_charList.Count)); ++nCursorIterator, ++nIterator)
							{
								// Intentionally blank.
								// nIterator represents the m_charList chatacter counter.
								// nCursorIterator represents the index of the current
								// character from the top of the window, outside this object.
							}
							// Set the mask for this character.
							char maskChar = PARSE_VARIABLE_LENGTH_CHAR;
							if (m_maskForThisGroup.Length > 0)
							{
								// The mask character is chosen by its position within the group,
								// counted from the character after '['. The indexing does not
								// check bounds against the mask length.
								maskChar = m_maskForThisGroup[nIterator + m_maskStartIndex];
							}
									
							// empirical plugging the mask value into the new char's limits                             
							BaseChar bTemp = charNew;
							SetCharLimits(ref bTemp, maskChar);

							// If the char is supposed to be valid according to the range of chars for
							// the specified char character position...
							bool bTypeCheckOK = false;
							if(bTemp.MaxValue == 'F')
							{
								// And if we are not inserting a match with the numeric character 
								if ((cChar >= 'A' && cChar <= 'F')  ||
									(cChar >= 'a' && cChar <= 'f') ||
									(cChar >= bTemp.MinValue && cChar <= '9'))
								{
									bTypeCheckOK = true;
								}
							} 
							else // normal decimal mask
							{
								if(cChar >= bTemp.MinValue && cChar <= bTemp.MaxValue)
								{
									bTypeCheckOK = true;
								}
							}
							if (bTypeCheckOK)
							{
								// Add it to the char
                                bResult = charNew.AddChar(cChar, ref nCursorIterator, ref nCursor);
								// The new character is inserted at the cursor index, or appended
								// when the cursor is at the end of the group.
								if(bResult)
								{
									// If the char is the first we add, or if we're at the begin
									if(nIterator < m_charList.Count)
									{
										// Check if previously added char is a searched one
										m_charList.Insert(nIterator, charNew);
									}
									else
									{
										// Add object
										m_charList.Add(charNew);
									}
									bResult = true;
									// We inserted a character
									nCharCountDelta++;
								}
								else
									// Nothing was inserted
									bResult = false;
							}
						}
					}
                    else
                    {
                        // See if we are at the end of the group (we should setpos to the begining of
                        // the next group
                        if (nCursor - nBeginningOfCharPos == GetNumberOfChar())
                        {
                            // A full group with the cursor just past its end hands the cursor on
                            // to the start of the next group, so typing flows into the next group.
                            setCursorToNextCharGroup(ref nBeginningOfCharPos);
                            nCursor = nBeginningOfCharPos;
                        }
                        else
                            bResult = false;
                    }
				}
			}
            else
            {
                // Go to the beginning of the next group
                setCursorToNextCharGroup(ref nBeginningOfCharPos);
            }

			return bResult;
		}

		/// <summary>
		/// Get a new instance of a class deriving from VariableEditableChar
		/// </summary>
		/// <returns>A new instance of a class which inherits from VariableEditableChar</returns>
		private VariableEditableChar getNewVariableChar()
		{
			VariableEditableChar vecTemp = new VariableEditableChar();
			return vecTemp;
		}

		/// <summary>
		/// Overridden - Check if this character is a jumping char (used when inserting)
		/// </summary>
		/// <param name="bIsJumpingChar">Returns if it is a jumping char or not</param>
		/// <param name="nBeginCharGroup">Position of the current char in the resulting string</param>
		/// <param name="nCursor">Current cursor position</param>
		/// <param name="cCharCode">Char to insert</param>
		/// <returns>Specifies if function was successful or not</returns>
		/// <remarks>
		/// This method is designed to cross counters. Since we are jumping from one char group to the
		/// other and that we are inserting characters, we need the mechanism added.
		///
		/// The "hard" job is done at textbox level
		/// </remarks>
		public override bool IsJumpingChar(ref bool bIsJumpingChar, ref int nBeginCharGroup, int nCursor, char cCharCode)
		{
			// Jump to the next char group
			setCursorToNextCharGroup(ref nBeginCharGroup);
            // This always returns false, so no group is reported as a jumping char here; only the
            // group position moves.
            return false;

		}

		/// <summary>
		/// Load the content from the mask string
		/// </summary>
		/// <param name="strMaskString">String which describes the mask</param>
		/// <param name="nCharCountDelta">Keeps track of chars inserted (see)</param>
		/// <returns>True if successful</returns>
		public override bool ParseMaskString(string strMaskString, ref int nCharCountDelta)
		{
            // Sanity
            bool bResult = true;
			
            // We don't change the regional option logic, therefore, the control has the same setting when the culture is changed
            m_DefaultValueString = string.Empty;

			// change the requested mask based on the requested region information
			string tempMaskString = GetAdaptedMaskForRegionalOptions(strMaskString);

			// The null test further down runs after these steps, but
			// GetAdaptedMaskForRegionalOptions turns null into an empty string, so nothing fails
			// before it.
			char [] charStringArray = ((System.String) tempMaskString).ToCharArray();

			int nIndex = 0;
	
			// Store the current mask string for this group, in the case we expect variable characters
			m_maskForThisGroup = tempMaskString;

			// Empty string, just return
			if (strMaskString == null || strMaskString.Length == 0)
			{
				MaxNumberOfChars = -1; // unlimited number of chars
				return false;
			}
			
			// At this point the mask has at least one character. A mask that is only a default
			// value with no '[' returns false after the default value is read.
			char cCurrentChar = charStringArray[nIndex];

			// Check if we have default value
			if (PARSE_DEFAULT_VALUE_IDENTIFIER == charStringArray[nIndex])
			{
				// Increment to the next index
				nIndex++;

				while (nIndex < charStringArray.Length && charStringArray[nIndex] != PARSE_BEGIN_EDITABLE_CHAR_GROUP)
				{	
					// An escape makes the next character literal in the default value. A trailing
					// escape with nothing after it sets the result to false.
					if(charStringArray[nIndex] == PARSE_ESCAPE_CHARACTER)
					{
						nIndex++;
						// move on to the next character as long as we don't run out of characters
						if(nIndex >= charStringArray.Length)
						{
							bResult = false;
							break;
						}							
					}
					m_DefaultValueString = m_DefaultValueString + charStringArray[nIndex];
					nIndex++;
				}
			}
			if (nIndex >= charStringArray.Length)
				return false;
			cCurrentChar = charStringArray[nIndex];

			if(charStringArray[nIndex] != PARSE_BEGIN_EDITABLE_CHAR_GROUP)
			{
				bResult = false;
			}
			else
			{
				nIndex++;
				// We don't expect infinite size of mask
				m_maskStartIndex = nIndex;
				// The loop ends at ']' or at the mask's end, so a missing ']' is accepted. The
				// bound uses the original mask length, which matches the adapted mask only while
				// each separator stays one character long.
				for (; nIndex < strMaskString.Length && charStringArray[nIndex] != PARSE_END_EDITABLE_CHAR_GROUP;)
				{	
					// We use this
					cCurrentChar = charStringArray[nIndex];
					switch(cCurrentChar)
					{
						// Type checks for fixed editable char
						case BaseCharGroup.PARSE_NUMBER_DECIMAL_FIXED_LEN:
						case BaseCharGroup.PARSE_NUMBER_BINARY_FIXED_LEN:
						case BaseCharGroup.PARSE_NUMBER_HEXADECIMAL_FIXED_LEN:
						case BaseCharGroup.PARSE_NUMBER_OCTAL_FIXED_LEN:
						case BaseCharGroup.PARSE_FIXED_LENGTH_CHAR:
							FixedEditableChar fecTemp = new FixedEditableChar();
							BaseChar bTemp = fecTemp;

							// Set the limits (and use them...)
							SetCharLimits(ref bTemp, cCurrentChar);

							// Add a default character
							int nIterator2 = 0;
							// Fixed characters start as '0' at position 0, so the group shows a
							// value as soon as parsing ends.
							fecTemp.AddChar('0', ref nIterator2, ref nIterator2);
							m_charList.Add(fecTemp);

							// One more char, for totality
							nCharCountDelta++;

							// One less char for variable
							IncrementMaxNumberOfChars();

							// FixedEditableChar added
							nIndex = nIndex + 1;
							// Fixed and variable characters both raise the limit. The maximum
							// group length is the count of type characters in the mask.
							break;

						// Type checks for variable editable char
						case BaseCharGroup.PARSE_VARIABLE_LENGTH_CHAR:
						case BaseCharGroup.PARSE_NUMBER_DECIMAL_VAR_LEN:
						case BaseCharGroup.PARSE_NUMBER_BINARY_VAR_LEN:
						case BaseCharGroup.PARSE_NUMBER_HEXADECIMAL_VAR_LEN:
						case BaseCharGroup.PARSE_NUMBER_OCTAL_VAR_LEN:
						case BaseCharGroup.PARSE_SIGN_INDICATOR_VAR_LEN:

							// One less char
							IncrementMaxNumberOfChars();

							// A VariableEditableChar will be generated when a char is inserted

							// Variable editable char added
							nIndex = nIndex + 1;
							break;

						// Any mask character other than a known type character makes the whole
						// parse fail at once.
						default:
							// Char expected not found, abort
							return false;
					}
				}
			}

			return bResult;
		}
		#region iterative functions

		/// <summary>
		/// Iterative Function - Check if the char already reach an editable char (used when deleting)
		/// </summary>
		/// <param name="nBeginningOfCharPos">Position of the current group in the string</param>
		/// <param name="nCursor">Current index position</param>
        /// <param name="searchForward">Searches forward when true</param>
		/// <returns>True if found, false if not found (the char group will be positionned at the next group beginning position)</returns>
        public override bool GetClosestEditableCharPos(ref int nBeginningOfCharPos, ref int nCursor, bool searchForward)
		{
			// Sanity
			bool bResult = false;
			
            // A hit does not move anything. On a miss the group start moves in the search
            // direction so the caller can test the next group.
            if (isWithinSelection(nBeginningOfCharPos, nCursor, nCursor, false, searchForward))
            {
                bResult = true;
            }
            else
            {
                setCursorToNextCharGroup(ref nBeginningOfCharPos, searchForward);
            }
			return bResult;
		}

		/// <summary>
		/// Iterative Function - Check if the char already reach an editable char (used when deleting)
		/// </summary>
		/// <param name="nBeginningOfCharPos">Position of the current group in the string</param>
		/// <param name="nCursor">Current index position</param>
		/// <returns>True if found, false if not found (the char group will be positionned at the next group beginning position)</returns>
		public override bool GetClosestEditableCharPos(ref int nBeginningOfCharPos, ref int nCursor)
		{
			return GetClosestEditableCharPos(ref nBeginningOfCharPos, ref nCursor, true);
		}

		/// <summary>
		/// Overriden - Set the selection for this char group
		/// </summary>
		/// <param name="nBeginningOfCharGroup">Beginning position of the current group</param>
		/// <param name="nCursor">current cursor position</param>
		/// <param name="nSelectionStart">Selection start position</param>
		/// <param name="nSelectionEnd">Selection end position</param>
		/// <param name="bCursorInSameGroup">Will check if the cursor position is maintained in the same group once this method exited</param>
		/// <returns>True if char group was selected</returns>
		public override bool SetSelectionState(ref int nBeginningOfCharGroup, ref int nCursor, ref int nSelectionStart, ref int nSelectionEnd, ref bool bCursorInSameGroup)
		{
			bool bResult = false;

			// See if cursor falls withing this group (checks without first index position)
			if (isWithinSelection(nBeginningOfCharGroup, nCursor, nCursor, true, true))
			{
				// Check if it is a fixed editable char
				if(isFixedLengthChar(nBeginningOfCharGroup, nCursor))
				{
					// A fixed character is selected on its own, one character wide, so typing
					// overwrites it.
					nSelectionStart	= nCursor;
					nSelectionEnd		= nCursor + 1;
					bResult			= true;
					bCursorInSameGroup	= true;
				}
				else if (IsFull && (nCursor == nBeginningOfCharGroup + GetNumberOfChar()))
				{
					// At the end of a full group the cursor cannot insert, so it moves to the next
					// group and the caller goes on with that group.
					setCursorToNextCharGroup(ref nBeginningOfCharGroup);
					nCursor = nBeginningOfCharGroup;
					bCursorInSameGroup = false;
				}
				else if(bCursorInSameGroup)
				{
					// If we are in that state, we don't allow cool stuff
					nSelectionStart	= nCursor;
					// When the caller asked to stay in the same group, the selection collapses to
					// the cursor and the group is not selected.
					nSelectionEnd	= nCursor;
					bResult			= true;
				}
				else
				{
					// We know cursor didn't breach group
					GetCharGroupSelectedRange(ref nBeginningOfCharGroup, 
						ref nSelectionStart, ref nSelectionEnd);

					bCursorInSameGroup	= true;
					bResult			= true;

					// Reset the cursor to its beginning position
					nCursor = nSelectionStart;
				}
			}
			else
				setCursorToNextCharGroup(ref nBeginningOfCharGroup);
			return bResult;
		}

		#endregion iterative
	
		/// <summary>
		/// Accessor - Default string for our group
		/// </summary>
		public string DefaultValue
		{
			get{ return m_DefaultValueString;}
			set{ m_DefaultValueString = value;}
		}
	
		/// <summary>
		/// Overridden - Override the default ToString() method to show instance's contents
		/// </summary>
		/// <returns>A string describing this instance of EditableCharGroup</returns>
		public override string ToString()
		{
			string result = String.Empty;

			// Construct the header
			string [] args = {
								 GetNumberOfChar().ToString(),
								 MaxNumberOfChars.ToString(),
								 m_bIsEditable.ToString(),
								 m_DefaultValueString
							 };
			result = String.Format("***EditCharGroup***: \r\n\tNb of Char: {0}|{1}\r\n\tIsEditable: {2}\r\n\tDefaultValue: {3}\r\n\tCharList: ", 
				args);
			
			// Output the character list
			foreach(BaseChar b in m_charList)
			{
				result += "\r\n\t\t" + b.ToString();
			}
						
			return result;
		}

		// Local members

		/// <summary>
		/// Contains the default string representation
		/// </summary>
		private string m_DefaultValueString	= String.Empty;

		/// <summary>
		/// Stores the mask read in parse mask, used when inserting to isolate the mask character
		/// to use for the area being inserted
		/// </summary>
		private string m_maskForThisGroup	= String.Empty;
		
		/// <summary>
		/// Stores the starting index which indicates the index of this groups first mask character
		/// [this supports the new variable character which acts both as a variable char, or as a masked
		/// character], to determine it's type based on the mask used.
		/// </summary>
		private int m_maskStartIndex		= 1;
	}
}
