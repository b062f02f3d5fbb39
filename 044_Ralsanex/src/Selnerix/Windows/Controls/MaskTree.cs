/*
 * Parses a text mask into an ordered list of editable and fixed character groups, then routes
 * keystrokes, deletions, cursor moves and whole-string assignment through those groups. A small
 * character class, a clipboard reader and a designer drop-down editor sit alongside. MaskTree
 * keeps three pieces of shared state: the mask text, the group list and a cached character count
 * that edits adjust by the deltas the groups report. Most operations walk the list in order and
 * pass a running position by reference, so each group can tell whether a cursor or selection falls
 * inside it. Setting MaskString rebuilds both the list and the count from scratch.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.Windows.Controls
{
	#region Mask Tree Class -----------------------------------------------------------------------	

	/// <summary>
	/// Group positions are never stored here; they are recomputed by summing GetNumberOfChar over
	/// the groups in list order.
	/// </summary>
	public class MaskTree
	{
		//this is IP_ADDRESS_MASK_STRING from the old WinForms
		public const String		MASK_STRING_IP_ADDRESS			= @"X4{D0[###]A1J\.(\.)}";  //xxx.xxx.xxx.xxx now with period escaped
		/// <summary>
		/// Six two-character editable groups joined by five separators; the sixth separator is
		/// removed after the repeat.
		/// </summary>
		public const String		MASK_STRING_MAC_ADDRESS			= @"X6{[hh]A1(:)}";
		public const String		MASK_STRING_PORT_NAME			    = @"X8{[hh]A1(-)}";
        public const String MASK_STRING_BYTE_EDIT_4X2 = @"X4{[hh]A1( )}";
        public const String MASK_STRING_BYTE_EDIT_2 = @"[hh]";
		public const String		MASK_STRING_HEXADECIMAL_2		= @"[hh]";
		public const String		MASK_STRING_HEXADECIMAL_4		= @"[hhhh]";
		public const String		MASK_STRING_HEXADECIMAL_2X2		= @"X2{[hh]A1( )}";
		public const String		MASK_STRING_HEXADECIMAL_3X2		= @"X3{[hh]A1( )}";
		public const String		MASK_STRING_HEXADECIMAL_4X2		= @"X4{[hh]A1( )}";
		public const String		MASK_STRING_HEXADECIMAL_2X4		= @"X2{[hhhh]A1( )}";
		public const String		MASK_STRING_BINARY_2X4			= @"X2{[bbbb]A1( )}";
		public const String		MASK_STRING_BINARY_6			= @"[bbbbbb]";
		public const String		MASK_STRING_BINARY_8			= @"[bbbbbbbb]";
		public const String		MASK_STRING_BINARY_3X4			= @"X3{[bbbb]A1( )}";
		public const String		MASK_STRING_BINARY_12			= @"[bbbbbbbbbbbb]";
		public const String		MASK_STRING_BINARY_4X8			= @"X4{[bbbbbbbb]A1( )}";
		public const String		MASK_STRING_EXPONENTIAL			= @"[9]A1(.)[9]A1(E-)D2[##]";
        public const String MASK_STRING_ERROR_RATE = @"A1J.(1.)[9]A1(E-)D2[##]";
		public const String		MASK_STRING_SOFTWARE_OPTION		= @"A1Jx(0\x)[************************************************************************************]";
		public const String		MASK_STRING_FLOAT_3DOT3			= @"X2{D0[###](.)}";
		public const String		MASK_STRING_FLOAT_4DOT3			= @"D0[####](.)D0[###]";
		public const String		MASK_STRING_FLOAT_4DOT2			= @"D0[####](.)D0[##]";
		public const String		MASK_STRING_FLOAT_12DOT9		    = @"D0[############](.)D0[#########]";
		public const String		MASK_STRING_NEGATIVE_INTEGER_25  = @"(-)[#########################]";
		/// <summary>
		/// An empty mask makes the MaskString setter add a single editable group parsed from the
		/// empty string.
		/// </summary>
		public const String		MASK_STRING_FREE_FORMAT			= "";
		public const String		MASK_STRING_MAX_NEGATIVE_INT64	= "(-)[###################]"; //negative 9,223,372,036,854,775,808
		public const String		MASK_STRING_MAX_POSITIVE_INT64	= "[###################]";   //positive 9,223,372,036,854,775,807
							
		/*------------------------------------------------
		DECLARATIONS
		------------------------------------------------*/

		private String	maskString;
		/// <summary>
		/// Cached length of the edited text. Parsing fills it, the deltas returned from group
		/// operations adjust it, and GetNumberOfChar reads it back without recomputing.
		/// </summary>
		private	int		nCharCount;
		/// <summary>
		/// Holds BaseCharGroup instances in display order, so list order is also the order used for
		/// all position arithmetic.
		/// </summary>
		private ArrayList charGroupList = new ArrayList();
			
		/*------------------------------------------------
		PUBLIC METHODS
		------------------------------------------------*/
		public MaskTree()
		{
        }
        #region public MaskString property
        /// <summary>
        /// Reading returns null until a mask has been assigned, because the setter is the only
        /// place maskString is written.
        /// </summary>
        public String	MaskString
		{
			get	{
					return maskString;
				}
			set	{
					// Null is treated as the free-format empty mask.
					if(value == null) value = String.Empty;
				
					maskString= value;				// Save the initializing string.
					// Clearing also zeroes the cached count, which the parse below then
					// accumulates into by reference.
					DeleteAllCharGroups();			// Delete any existing character groups.

					// Parsing an empty mask yields no groups, so one editable group is added here.
					// The throwaway counter keeps its count out of nCharCount.
					if (value.Length == 0)			// If the string is empty then add an editable string.
					{
						int n32Temp = 0;
						EditableCharGroup pNewChar = new EditableCharGroup();
						pNewChar.ParseMaskString(value, ref n32Temp);
						charGroupList.Add(pNewChar);
					}

					// The parse result is not checked. On an unexpected character parsing stops,
					// and the groups built so far stay in place.
					ParseMaskString(ref nCharCount);

					//
					// Make the strings.
					//

					int n32ThrowAway = 0;
					int n32CharCount = 0;
					// SetToDefault is run on every group with force set to true. The count delta
					// they report is summed and added to the count gathered during parsing.
					foreach  (BaseCharGroup pChar in charGroupList)
						pChar.SetToDefault(ref n32ThrowAway, ref n32CharCount, true);

					nCharCount += n32CharCount;
					n32CharCount = 0;
			}
		}
		#endregion

		#region private ParseMaskString
		/// <summary>
		/// Walks the mask from nStartPos and appends one group per bracketed or parenthesised span
		/// to charGroupList, adding each group's characters to nCharCount. It returns false on an
		/// unknown character or an unclosed group. It returns true on reaching '}', which is how a
		/// repeat body parsed recursively hands control back.
		/// </summary>
		private bool ParseMaskString(ref int nCharCount, int nStartPos)
		{

			bool bRetVal = true;
			bool bMatch = false;

			// The loop increment steps past the closing delimiter that each case leaves in
			// nStartPos.
			for (int nMaskLen=maskString.Length; (nStartPos < nMaskLen) && bRetVal && !bMatch; nStartPos++)
			{
				int n32CurrentIndex = nStartPos;

				char[] maskStringChars = maskString.ToCharArray();
				char currentChar = maskStringChars[nStartPos];
				switch (currentChar)
				{
					case 'D':
					case '[' :
					{
						// The span from the opening letter through the matching ']' is handed to
						// the group, so for 'D0[###]' the group receives all seven characters.
						nStartPos = findGroupDelimiterInMaskString(n32CurrentIndex, ']');
						if (nStartPos == -1)
						{
							bRetVal = false;
							bMatch = true;
						}
						else
						{
							EditableCharGroup pEditableChar = new EditableCharGroup();
							pEditableChar.ParseMaskString(maskString.Substring(n32CurrentIndex, nStartPos-n32CurrentIndex+1), ref nCharCount);
							charGroupList.Add(pEditableChar);
						}
					}
					break;
					case 'A':
					case 'J':	// Jump Character.
					case '(': // Delimeter.
					{
						// Escaped characters are skipped while searching. In 'A1J\.(\.)' the
						// escaped dots cannot end the group, and the search stops at the final
						// ')'.
						nStartPos = findGroupDelimiterInMaskString(n32CurrentIndex, ')');

						if (nStartPos == -1)
						{
							bRetVal = false;
							bMatch = true;
							break;
						}
						NonEditableCharGroup pNonEditableChar = new NonEditableCharGroup();

						pNonEditableChar.ParseMaskString(maskString.Substring(n32CurrentIndex, nStartPos-n32CurrentIndex+1), ref nCharCount);
						charGroupList.Add(pNonEditableChar);
					}
						break;
					case 'X':
					{
						int nNumMatches = 0;
						nStartPos = findGroupDelimiterInMaskString(n32CurrentIndex, '{');

						if (nStartPos == -1)
						{
							bRetVal = false;
							break; 
						}

						n32CurrentIndex ++;
						// The count is the text between 'X' and '{'. For 'X4{' the substring is
						// '4', so the body is parsed four times.
						nNumMatches = Int32.Parse(maskString.Substring(n32CurrentIndex, nStartPos-n32CurrentIndex));

						// Both indexes now point at the first character of the body, which is the
						// same start reused for each pass.
						n32CurrentIndex = nStartPos = nStartPos + 1;

						for (int nMatchNum = 0; nMatchNum < nNumMatches; nMatchNum++)
						{
							// Each pass appends its own groups to the shared list and returns when
							// it meets the closing '}'. The pass's return value is ignored.
							ParseMaskString(ref nCharCount, n32CurrentIndex);
						}

						BaseCharGroup pChar = (BaseCharGroup) (charGroupList[charGroupList.Count-1]);

						//
						// If the last character is not editable then the set of characters don't have meaning and
						// should be deleted.
						//
						if (!(pChar.IsEditable))
						{
							// For 'X6{[hh]A1(:)}' the list ends with a separator, so that group is
							// removed and its characters are taken back off the count. This leaves
							// six editable groups joined by five separators.
							nCharCount = nCharCount - pChar.GetNumberOfChar();
							charGroupList.RemoveAt(charGroupList.Count-1);
						}

						// The search for '}' starts at the body, so the outer loop resumes just
						// after the first closing brace it meets.
						nStartPos = findGroupDelimiterInMaskString(n32CurrentIndex, '}');
					}
					break;
					// A closing brace ends the current level. At the top level it stops parsing
					// and returns success.
					case '}' :
						bMatch = true;
						break;
					default:
						bRetVal = false;
						break;
				}
			}
			return bRetVal;
		}

		//"D0[###](.)"
		private bool ParseMaskString(ref int nCharCount)
		{
			return  ParseMaskString(ref nCharCount, 0);
		}
		#endregion

		#region public DeleteCharsBetween
		/// <summary>
		/// Every group is visited, even after one succeeds, because each advances nStringCount past
		/// its own characters and adds to nCharDelCount. The result becomes true once any group
		/// returns true and stays true. The summed delta is then applied to the cached count.
		/// </summary>
		public bool	DeleteCharsBetween(int nSelectionStart, int nSelectionEnd, bool bSetToDefault)
		{
			/*
			 * The function will return true if all the characters between nSelectionStart and 
			 * nSelectionEnd were successfully deleted and false if some of them were not.	
			 *
			 * nSelectionStart
			 * nSelectionEnd
			 *
			 * Upon successful return, returns indicating that all the characters from nSelectionStart 
			 * to nSelectionEnd, where deleted.
			 */

			bool	nRetVal = false;
			int		nCharDelCount = 0;
			int		nStringCount = 0;

			foreach(BaseCharGroup pChar in charGroupList)
			{
				bool	bReturnResult = pChar.DeleteCharGroupCharacters(ref nStringCount, ref nCharDelCount, nSelectionStart, nSelectionEnd, bSetToDefault);
				if (nRetVal == false)
				{
					if (bReturnResult == true)
						nRetVal = bReturnResult;
				}
			}
			SetNumberOfChars(GetNumberOfChar() + nCharDelCount);
			return nRetVal;
		}

		//
		//	Overload with default value for bSetToDefault.
		//
		public bool	DeleteCharsBetween(int nSelectionStart, int nSelectionEnd)
		{
			return DeleteCharsBetween(nSelectionStart, nSelectionEnd, true);
		}
		#endregion

		#region public SetAllToDefault
		/// <summary>
		/// Same walk as DeleteCharsBetween but resets each group instead. The overload without
		/// arguments passes false, and GetString runs that softer reset before every read.
		/// </summary>
		public void	SetAllToDefault(bool bForceDefault)
		{
			int		nCharDelCount = 0;
			int		nStringCount = 0;

			foreach (BaseCharGroup pChar in charGroupList)
				pChar.SetToDefault(ref nStringCount, ref nCharDelCount, bForceDefault);

			SetNumberOfChars(GetNumberOfChar() + nCharDelCount);
		}

		//
		//	Overload with default value for bForceDefault.
		//
		public void	SetAllToDefault()
		{
			SetAllToDefault(false);
		}
		#endregion

		#region public DeleteAllCharGroups
		/// <summary>
		/// The count is zeroed together with the list; otherwise GetNumberOfChar would keep
		/// reporting the old length.
		/// </summary>
		public void DeleteAllCharGroups()
		{
			charGroupList.Clear();
			SetNumberOfChars(0);
		}
        #endregion

        #region public GetClosestEditableCharPos
        /// <summary>
        /// Forward searches start at position 0 with the first group. Backward searches start at
        /// the cached total and visit groups from last to first. In both, the first group reporting
        /// success ends the search. With no groups it returns false and leaves nCursorPos
        /// untouched.
        /// </summary>
        public bool GetClosestEditableCharPos(ref int nCursorPos, bool bSearchForward)
		{
			bool bRetVal = false;
			if (charGroupList.Count > 0)
			{
				if (bSearchForward)
				{
					int nBeginningOfChar = 0;
					foreach (BaseCharGroup pChar in charGroupList)
					{
						bRetVal = pChar.GetClosestEditableCharPos(ref nBeginningOfChar, ref nCursorPos, bSearchForward);
						if (bRetVal)
							break;
					}
				}
				else
				{
					int nBeginningOfChar = GetNumberOfChar();
					for (int n32Index = charGroupList.Count - 1; n32Index >= 0; n32Index--)
					{
						BaseCharGroup pChar = (BaseCharGroup) (charGroupList[n32Index]);
						bRetVal = pChar.GetClosestEditableCharPos(ref nBeginningOfChar, ref nCursorPos, bSearchForward);
						if (bRetVal)
							break;
					}
				}
			}
			return bRetVal;
		}

		//
		//	Overload with default value for bSearchForward.
		//
		public bool GetClosestEditableCharPos(ref int nCursorPos)
		{
			return	GetClosestEditableCharPos(ref nCursorPos, true);
		}
		#endregion

		#region public GetCharGroupSelectedRange
		/// <summary>
		/// Calls every group from 0 up to and including the requested index, sharing a running
		/// group counter, so the requested group is the last to write the selection. An index past
		/// the list returns false, but earlier groups may already have changed the selection.
		/// </summary>
		public bool GetCharGroupSelectedRange(int nCharGroupIndexToFind, ref int nSelectionStart, ref int nSelectionEnd)
		{
			int nCharGroupIndex = 0;
			bool bRetVal = true;
			for (int nCharIndex = 0; nCharIndex <= nCharGroupIndexToFind; nCharIndex++)
			{
				if (nCharIndex >= charGroupList.Count)
				{
					bRetVal = false;
					break;
				}
				
				BaseCharGroup pChar = (BaseCharGroup) (charGroupList[nCharIndex]);
				pChar.GetCharGroupSelectedRange(ref nCharGroupIndex, ref nSelectionStart, ref nSelectionEnd);
			}
			return bRetVal;
		}

        #endregion

        #region public InsertKeyAt
        public bool InsertKeyAt(char charToInsert, bool bIsVirtualKey, ref int nCursor, ref int nSelectionStart, ref int nSelectionEnd)
		{
			// The char is cast to its Keys value. A '\b' is therefore handled as Backspace even
			// when bIsVirtualKey is false. Codes such as '.' (Keys.Delete, 46) or '%' (Keys.Left,
			// 37) act as keys only when bIsVirtualKey is true.
			return InsertKeyAt((Keys)charToInsert, bIsVirtualKey, ref nCursor, ref nSelectionStart, ref nSelectionEnd);
		}

		/// <summary>
		/// ProcessKeyPressed handles navigation and deletion keys first. Only when it declines and
		/// the key is not virtual is the key treated as a character. That character then becomes
		/// one of three things: a jump to a later field, a jump character swallowed without effect,
		/// or an insertion. An insertion may remove the selection first and put it back if no group
		/// accepts the character.
		/// </summary>
		public bool InsertKeyAt(System.Windows.Forms.Keys keyCode, bool bIsVirtualKey, ref int nCursor, ref int nSelectionStart, ref int nSelectionEnd)
		{
			int nSelStart = 0;
			int nSelEnd = 0;
			String strStringPresent = "";
			String strPreviousString = "";
			bool bAtLeastOneMatch = false;
			bool bStringWasChanged = false;
			bool bIsCursorAtEnd = false;
			int nGroupIndex = 0;
			int nCharCountDelta = 0;
			bool bRetVal = ProcessKeyPressed(keyCode, bIsVirtualKey, ref nCursor, ref nSelectionStart, ref nSelectionEnd, ref nCharCountDelta);
            if (!bRetVal && !bIsVirtualKey) 
			{
                char charToInsert = Convert.ToChar(keyCode);
				//
				// We have a valid character, insert it.
				//
                nCursor = nSelectionStart;		

				bool bIsAJumpingChar = false;
				// Searches from the selection start's group onward for a group that treats this
				// character as a jump; the index is -1 when none claims it.
				int nJumpingCharGroupIndex = getValidJumpingCharGroupIndex(ref bIsAJumpingChar, nSelectionStart, charToInsert);
				//
				// Let's see if they are typing a jumping char and if the jump is going to move them more than 
				// 1 field over, if they are jumping around then maybe they where trying to go back.
				//
				if (nJumpingCharGroupIndex != -1 && nJumpingCharGroupIndex < charGroupList.Count - 1)
				{
					// This branch runs only when the jumping group is not the last one, since the
					// target is the group after it.
					int nCursorGroupPosition = findGroupFromCursorPosition(nCursor);
					BaseCharGroup pCurrentGroup = charGroupList[nCursorGroupPosition] as BaseCharGroup;
					int nCurrentNumberOfChar = pCurrentGroup.GetNumberOfChar();
				
					// A selection exactly as long as the current group counts as the whole group
					// being selected, and then no jump is made.
					bool bSelectionIsCurrentGroup = nCurrentNumberOfChar == (nSelectionEnd - nSelectionStart);

					// When the jump happens, the selection is moved onto the group after the
					// jumping one and the cursor is placed at its start.
					bool bIsWithinCurrentGroup = !bSelectionIsCurrentGroup 
                                    && GetCharGroupSelectedRange(nJumpingCharGroupIndex+1, 
								                                        ref nSelectionStart, ref nSelectionEnd);

					if (bIsWithinCurrentGroup)
					{
						bRetVal = true;
						nCursor = nSelectionStart;
					}
				}
				else if (bIsAJumpingChar)
				{
					// A jump character with no usable target is swallowed: the call reports
					// success without changing the text.
					bRetVal = true;
				}
				else
				{
					// bIsCursorAtEnd, set just below, is true only when the selection length
					// equals the whole text length. It drives the cursor step at the end of the
					// method.
					int _nCharReplacePosition = 0;

					//
					// Save off the before string for processing later.
					//
					
					if (GetStringLength() == (nSelectionEnd - nSelectionStart))
                        bIsCursorAtEnd = true;

                    int nSelectionLength = nSelectionEnd - nSelectionStart;
					// The selected text is removed without resetting to defaults. The full string
					// and the removed slice are kept so they can be put back if no group accepts
					// the key. Nothing is removed when the cursor already sits at the selection
					// end.
					if (nSelectionLength > 0 && (nCursor != nSelectionEnd))
					{
						strPreviousString = GetString();
						strStringPresent = strPreviousString.Substring(nCursor, nSelectionEnd - nSelectionStart);
						DeleteCharsBetween(nCursor, nSelectionEnd, false);
						bStringWasChanged = true;
					}
				
				
                    //
					// Go through all the groups and see if we can add a character.
					//

					foreach (BaseCharGroup pChar in charGroupList)
					{
						//
						// If we can add the character then break out of the loop and return TRUE.
						//
						nGroupIndex++;
						// Groups are tried in order with a shared replace position, and the first
						// one that accepts the character ends the loop. nCharCountDelta collects
						// any length change.
						bRetVal = pChar.AddCharAt(charToInsert, ref _nCharReplacePosition, ref nCursor, ref nCharCountDelta);
						if (bRetVal)	
						{
							//
							// Break out of the loop indicating that we added the character.
							//
							bAtLeastOneMatch = true;
							break;
						}
						else
						{
							//
							// If we couldn't insert the character then we want to put
							// back the original field. So change the strStringPresent string.
							//
							if (String.IsNullOrEmpty(strStringPresent))
							{
								//
								// If the input string is empty then just insert a non breaking space.
								//
								strStringPresent = 	"\u00A0";
							}
							//
							// We know that we didn't add the character, now we need to see if this 
							// is a jumpable area.  If so, then it is OK to stop.
							//

							if ((nGroupIndex > findGroupFromCursorPosition(nCursor + 1)) && 
								!pChar.IsJumpingChar(ref bIsAJumpingChar, ref _nCharReplacePosition, nCursor, strStringPresent[0]))
							{
								// Trying stops once the loop is past the group after the cursor,
								// unless that group treats a jump character specially. The
								// character tested is the first removed one, or a non-breaking
								// space when nothing was removed, so strStringPresent[0] is always
								// valid.
								break;
							}
						}
					}

					// If text was removed and nothing was inserted, the old content is put back.
					// The bounds are ordered first in case the selection runs backwards.
					if (bStringWasChanged && !bAtLeastOneMatch)
					{
						//
						// Replace the original string back.
						//
						if (nSelectionStart > nSelectionEnd)
						{
							nSelStart = nSelectionEnd;
                            nSelEnd = nSelectionStart;
                        }
						else
						{
							nSelStart = nSelectionStart;
                            nSelEnd = nSelectionEnd;
						}

                        // nGroupIndex counts visited groups from 1, so this checks the group after
                        // the last one tried. A fixed-length character at position 0 restores only
                        // the removed slice; otherwise the whole earlier string is reassigned.
                        // Both paths re-enter InsertKeyAt through SetString.
                        if (isFixedLengthChar() && IsEditableCharGroup(nGroupIndex))
                            SetString(strStringPresent, nSelStart, nSelEnd);
                        else
                            SetString(strPreviousString);
					}
					// Recomputes the selection around the new cursor so the caller's values match
					// the group layout.
					SetSelectionState(ref nCursor, ref nSelectionStart, ref nSelectionEnd);
				}
                //
                // Set the NumberOfChar output variable based off of our current state.
                //
                SetNumberOfChars(GetNumberOfChar()+nCharCountDelta);
			}
			
			//
			// Special case.
			// I want to do this at the end so that when we DELETE the last digit in an I.P. address it
			// doesn't jump over to the next field. The normal DELETE key will jump.
			//
            if (bIsCursorAtEnd) 
            {
				// Applies only after an insertion that replaced the whole text. If the cursor is
				// short of the end, the selection has collapsed and the insert loop went beyond
				// the first group, the cursor steps one further.
				if (nCursor < GetStringLength())
				{
					if (nSelectionEnd - nSelectionStart == 0)
					{
						//
						// only ignore if we added an alphanumeric key.
						//
						if (nGroupIndex > 1)
						{
							nCursor = nCursor + 1;
						}
					}
				}
			}
			return bRetVal;
		}

		/// <summary>
		/// Returns true when the key was consumed as navigation or deletion, and only then
		/// normalises the selection. nCharCountDelta is passed in but never changed here. Up, like
		/// any unlisted key, returns false.
		/// </summary>
		private bool ProcessKeyPressed(System.Windows.Forms.Keys keyCode, bool bIsVirtualKey, ref int nCursor, ref int nStartSelection, ref int nEndSelection, ref int nCharCountDelta)
		{
			bool bRetVal = false;

			switch (keyCode)
			{
				case	System.Windows.Forms.Keys.Left:
					if (bIsVirtualKey)
					{
						ProcessArrowKey(false, ref nCursor);
						bRetVal = true;
					}
				break;
				case	System.Windows.Forms.Keys.Right:
					if (bIsVirtualKey)
					{
						ProcessArrowKey(true, ref nCursor);
                        bRetVal = true;
					}
				break;
				case	System.Windows.Forms.Keys.Back:
					// Backspace is handled whether or not the key is virtual, and its cursor
					// starts at the selection start.
					bRetVal = true;
					nCursor = nStartSelection;
                    if (nStartSelection == nEndSelection)
                    {
						// With no selection, the cursor steps left to the previous editable
						// position and the selection is recalculated around it. That selection is
						// then deleted and reset to defaults.
						ProcessArrowKey(false, ref nCursor);
						SetSelectionState(ref nCursor, ref nStartSelection, ref nEndSelection);
						DeleteCharsBetween(nStartSelection, nEndSelection, true);
					}
					else if (isFixedLengthChar(nCursor))
					{
						// When the character at the cursor is fixed-length, the selection is
						// cleared before the cursor moves left and the selection is recomputed.
						DeleteCharsBetween(nStartSelection, nEndSelection, true);
						ProcessArrowKey(false, ref nCursor);
						SetSelectionState(ref nCursor, ref nStartSelection, ref nEndSelection);
					}
					else
					{
						DeleteCharsBetween(nStartSelection, nEndSelection, true);
					}
				break;
				case	System.Windows.Forms.Keys.Delete:
					if (bIsVirtualKey)
					{
						DeleteCharsBetween(nStartSelection, nEndSelection, true);
						bRetVal = true;
					}
				break;
				case	System.Windows.Forms.Keys.Home:
					if (bIsVirtualKey)
					{
						nCursor = 0;
						bRetVal = true;
					}
				break;
				case	System.Windows.Forms.Keys.End:
					if (bIsVirtualKey)
					{
						// End uses the cached count, not the length of the rendered string.
						nCursor = GetNumberOfChar();
						bRetVal = true;
					}
				break;
				case	System.Windows.Forms.Keys.Up:
					break;
			}
			
			if (bRetVal)
			{
				SetSelectionState(ref nCursor, ref nStartSelection, ref nEndSelection);
			}

			return bRetVal;
		}

		/// <summary>
		/// Moves one position, then lets the groups snap the cursor to the closest editable
		/// position in the direction of travel, walking forward from 0 or backward from the cached
		/// total. At either end it returns false and leaves the cursor unchanged.
		/// </summary>
		private bool ProcessArrowKey(bool bRightArrow, ref int nCursor)
		{
			int nNumChars;
			bool bRetVal = false;

			//
			// Move one character to the right in the string.  If the character is a jump character
			// then we wil need to move even further to the right.
			//
			if (bRightArrow)
			{		
				if (nCursor < GetNumberOfChar())
				{
					nCursor++;
					bRetVal = true;
					nNumChars = 0;
					bool bIsEditableCharPos = false;

					for (int n32Index = 0; n32Index < charGroupList.Count; n32Index++)
					{
						BaseCharGroup pChar = (BaseCharGroup) charGroupList[n32Index];
						bIsEditableCharPos = pChar.GetClosestEditableCharPos(ref nNumChars, ref nCursor, bRightArrow);
						if (bIsEditableCharPos)
							break;
					}
				}
			}
			else
			{
				if (nCursor > 0)
				{
					nCursor --;
					bRetVal = true;
					nNumChars = GetNumberOfChar();
					bool bIsEditableCharPos = false;
					for (int n32Index = charGroupList.Count - 1; n32Index >= 0; n32Index--)
					{
						BaseCharGroup pChar =  (BaseCharGroup) charGroupList[n32Index];
						bIsEditableCharPos = pChar.GetClosestEditableCharPos(ref nNumChars, ref nCursor, bRightArrow);
						if (bIsEditableCharPos)
							break;
					}
				}
			}

			return bRetVal;
		}

		/// <summary>
		/// Groups are asked in order until one reports that it owns nCursorPos. The answer is the
		/// flag passed by reference, which any visited group may set, not the loop's return value.
		/// </summary>
		private bool isFixedLengthChar(int nCursorPos)
		{
			int nBeginningOfChar = 0;
			bool bIsFixedLengthChar = false;
			bool nRetVal = false;
			foreach (BaseCharGroup pChar in charGroupList)
			{
				nRetVal = pChar.IterativeIsFixedLengthChar(ref bIsFixedLengthChar, ref nBeginningOfChar, nCursorPos);
				if (nRetVal == true)
					break;
			}
			return bIsFixedLengthChar;
		}

		/// <summary>
		/// Asks only about position 0.
		/// </summary>
		private bool isFixedLengthChar()
        {
            return isFixedLengthChar(0);
        }
#endregion

        #region public GetString
        /// <summary>
        /// Runs the non-forced default pass first, so reading the text can change group contents
        /// and the cached count. GetStringLength skips that pass and only concatenates.
        /// </summary>
        public String	GetString()
		{
			SetAllToDefault();
			StringBuilder outString = new StringBuilder();
			foreach (BaseCharGroup pChar in charGroupList)
				outString.Append(pChar.GetString());
			return outString.ToString();
		}

		public int	GetStringLength()
		{
			StringBuilder outString = new StringBuilder();
			foreach (BaseCharGroup pChar in charGroupList)
				outString.Append(pChar.GetString());
			return outString.ToString().Length;
		}
		#endregion

		#region public Set String
		/// <summary>
		/// The default end of -1 equals BaseChar.STRING_INDEX_END. Because it differs from the
		/// start, the full overload deletes the existing text from the start position before
		/// typing.
		/// </summary>
		public bool	SetString(String strNewString)
		{
			return SetString(strNewString, 0, -1);
		}

		//
		// Overloaded method with default end range.
		//
		public bool	SetString(String strNewString, int n32StartPos)
		{
			return SetString(strNewString, n32StartPos, -1);
		}
	
		/// <summary>
		/// Splits strNewString at the text of each fixed group and types the pieces in between
		/// through InsertKeyAt, so separators in the input line up with separators in the mask.
		/// Editable groups are skipped in this walk, and once the groups run out the rest of the
		/// input is typed as one piece. Typing stops at the first character no group accepts, and
		/// that failure is returned.
		/// </summary>
		public bool	SetString(String strNewString, int n32StartPos, int n32EndPos)
		{
			bool		bRetVal = true;
			int			nSubStringStart = 0;
			int			nIndex = 0;
			int			nNonEditableCharLength = 0;
			int			nCharInsert = 0;
			int			n32CharCount = 0;

			//
			// Set the old value of the selections.
			//

			if (n32StartPos != n32EndPos)
				DeleteCharsBetween(n32StartPos, n32EndPos, false);

			//
			// Loop adding each character of strNewString to each editable field in charGroupList.
			// If there are more characters in strNewString then there are editable fields then we will want
			// to put them at the end of the string.  So ensure that we compare it against the max value for
			// nNextStringFindPos.
			//
			
			int n32TempIndex = 0;
			// Both indexes rise together: the editable branch increments n32TempIndex before
			// continue, and the loop increments the other.
			for (int n32CharGroupListIndex = 0; bRetVal && (nSubStringStart < strNewString.Length) ; n32CharGroupListIndex++)
			{
				int nNextStringFindPos;
				if (n32CharGroupListIndex >= charGroupList.Count)
					nNextStringFindPos = strNewString.Length;
				else
				{
					BaseCharGroup pChar = (BaseCharGroup) charGroupList[n32TempIndex];
					if (pChar.IsEditable) 
					{
						//
						// Count up the number of characters.
						//
						n32CharCount += pChar.GetString().Length;
						n32TempIndex ++;
						continue;
					}
 
					String	strGroupString;
					strGroupString = pChar.GetString();
					nNonEditableCharLength = strGroupString.Length;
					// Each separator is looked up from where the last piece ended, so a separator
					// that repeats matches its next occurrence.
					nNextStringFindPos = strNewString.IndexOf(strGroupString, nSubStringStart);

					if (nNextStringFindPos == -1)
					{
						//
						// If the string is not found insert it at the end of the string.
						//
						n32CharCount = strNewString.Length;
						// A separator the input lacks is appended to the end of the input, so
						// everything remaining becomes the piece before it.
						strNewString = strNewString.Insert(n32CharCount, strGroupString);
						nNextStringFindPos = n32CharCount;
					}
					n32CharCount += nNonEditableCharLength;
				}

				//
				// Get the substring here.
				//

				if ((nNextStringFindPos - nSubStringStart) > 0)
				{
					//
					// We have characters to add to the string.
					//
					String strSubString = strNewString.Substring(nSubStringStart, nNextStringFindPos-nSubStringStart);
					if (strSubString.Length > 0)
					{
						for (int n32CharIndex = 0; n32CharIndex<strSubString.Length && bRetVal != false; n32CharIndex++)
						{
							// The selection passed in is an empty range at the cursor, so
							// InsertKeyAt inserts without deleting and moves n32StartPos itself.
							int n32DummyStart  = n32StartPos;
							int n32DummyEnd  = n32StartPos;
							char charToInsert = strSubString[n32CharIndex];
							bRetVal = InsertKeyAt(charToInsert, false, ref n32StartPos, ref n32DummyStart, ref n32DummyEnd);
						}
					}
					//
					// Count up the number of characters inputted.
					//

					nSubStringStart += strSubString.Length + nNonEditableCharLength;
				}

				//
				// If a non editable character was missing, then make sure that we jump over it.
				//
		
				if (nNextStringFindPos == nSubStringStart)
					nSubStringStart += nNonEditableCharLength;

				//
				// If the cursor is a jump character, then make sure to jump it.
				//

				if (n32StartPos < nSubStringStart)
					n32StartPos = nSubStringStart;

				// Example: if a separator's text is found at index 3, characters 0 to 2 are typed,
				// nSubStringStart becomes 3 plus the separator length, and the cursor is moved up
				// to at least that value. The length is cleared so the pass after the groups run
				// out adds no separator width.
				nNonEditableCharLength = 0;
				n32TempIndex ++;
			}
			return bRetVal;
		}
		#endregion

		#region Find Functions
		/// <summary>
		/// Returns the index of n32SpecialChar at or after nStartingIndex, or -1. When
		/// bFindBackslash is false, a backslash and the character after it are stepped over, so an
		/// escaped character never matches; a skip that runs off the end gives up. With '\0' as the
		/// target it returns the first structural character from the listed set instead.
		/// </summary>
		private int FindGroupDelimiterInMaskString(int nStartingIndex, char n32SpecialChar, bool bFindBackslash)
		{
			int nRetVal = -1;

			for (int n32Index = nStartingIndex;  n32Index < maskString.Length; n32Index++)
			{
				//Handle the backslash.  
				//If this is the backslash, then skip it together with the escaped character.
				char[] maskCharArray = maskString.ToCharArray();
				if ((maskCharArray[n32Index] == '\\') && !bFindBackslash)
				{
					// Starting at the backslash in '\.(' the index lands on '(', and that
					// character is tested in the same pass.
					n32Index++;
					n32Index++;
                    if (n32Index >= maskString.Length)  //cornel case with a programmer error ending a string with the backslash
                        break;
                }
                
                maskCharArray = maskString.ToCharArray();
				char currentChar = maskCharArray[n32Index];

				if (n32SpecialChar == currentChar)
				{
					nRetVal = n32Index;
					break;
				}

				if (n32SpecialChar == 0)
				{
					switch (currentChar)
					{
						case 'D':
						case 'J':
						case 'X':
						case '*':
						case 'F':
						case '(':
						case ')':
						case '[':
						case ']':
						case '{':
						case '}':
							nRetVal = n32Index;
							break;

						// A backslash can be returned only when bFindBackslash is true, since
						// otherwise it was stepped over above.
						case '\\':
							if (bFindBackslash)
							{
								nRetVal = n32Index;
							}
							break;
					}

					if (nRetVal != -1)
						break;
				}
			}

			return nRetVal;
		}

		/// <summary>
		/// These overloads fill in a start of 0, a '\0' target meaning any structural character,
		/// and backslash skipping.
		/// </summary>
		private int findGroupDelimiterInMaskString(int nStartingIndex, char n32SpecialChar)
		{
			const bool bFindBackslash = false;
			return FindGroupDelimiterInMaskString(nStartingIndex, n32SpecialChar, bFindBackslash);
		}

		private int findGroupDelimiterInMaskString(int nStartingIndex)
		{
			const bool bFindBackslash = false;
			const char char0 = '\0';
			return FindGroupDelimiterInMaskString(nStartingIndex, char0, bFindBackslash);
		}

		private int findGroupDelimiterInMaskString()
		{
			const bool bFindBackslash = false;
			const char char0 = '\0';
			return FindGroupDelimiterInMaskString(0, char0, bFindBackslash);
		}

		private int findGroupDelimiterInMaskString(char n32SpecialChar)
		{
			const bool bFindBackslash = false;
			return FindGroupDelimiterInMaskString(0, n32SpecialChar, bFindBackslash);
		}

		private int findGroupDelimiterInMaskString(char n32SpecialChar, bool bFindBackslash)
		{
			return FindGroupDelimiterInMaskString(0, n32SpecialChar, bFindBackslash);
		}

		/// <summary>
		/// Adds group lengths until the running total reaches the cursor, and returns how many
		/// groups were added. With group lengths 3, 1 and 3: cursor 0 gives 0, cursors 1 to 3 give
		/// 1, cursor 4 gives 2, and cursors 5 and up give 3, the list count.
		/// </summary>
		private int findGroupFromCursorPosition(int cursorPosition)
		{
			/*
			 *	Returns the group of char that the cursor is currently blinking in.
			 */
			int nCurrentStartPosition = 0;
			const int nFirst = 0;

			int nGroupChar;
			for (nGroupChar = nFirst; (nGroupChar < charGroupList.Count) && (nCurrentStartPosition < cursorPosition); nGroupChar++)
			{
				BaseCharGroup pChar = (BaseCharGroup) (charGroupList[nGroupChar]);
				nCurrentStartPosition += pChar.GetNumberOfChar();
			}
			
			return nGroupChar;
		}

		/// <summary>
		/// Starting from that group index, returns the first index whose group reports cChar as a
		/// jump at nStartCursor, or -1. The start index also seeds the position passed by reference
		/// to each group.
		/// </summary>
		private int getValidJumpingCharGroupIndex(ref bool bIsAJumpingChar, int nStartCursor, char cChar)
		{
			/*
			 * Returns the group of char that is a jumping char. Returns -1 if not found.
			 */
			int nCurrentStartPosition = findGroupFromCursorPosition(nStartCursor);
			const int nNone = -1;
			int n32RetVal = nNone;
			bIsAJumpingChar = false;
			for (int nIndex = nCurrentStartPosition; (nIndex < charGroupList.Count) && n32RetVal == nNone; nIndex++)
			{
				BaseCharGroup pChar = (BaseCharGroup) (charGroupList[nIndex]);
				if (pChar.IsJumpingChar(ref bIsAJumpingChar, ref nCurrentStartPosition, nStartCursor, cChar))
				{
					n32RetVal = nIndex;
				}
			}
			
			return n32RetVal;
		}

		/// <summary>
		/// Out-of-range indexes give false, including the one-past-the-end value InsertKeyAt passes
		/// when its loop visits every group.
		/// </summary>
		private bool IsEditableCharGroup(int nCharGroupIndex)
		{
			bool bIsEditable = false;
			if (nCharGroupIndex >= 0 && nCharGroupIndex < charGroupList.Count)
			{
				BaseCharGroup pChar = (BaseCharGroup) (charGroupList[nCharGroupIndex]);
				bIsEditable = pChar.IsEditable;
			}

			return bIsEditable;
		}
		#endregion

        #region public SetSelectionState
        /// <summary>
        /// Lets the first group that claims the cursor set the selection, passing a running start
        /// position and a flag that groups may change. If no group claims it, the selection
        /// collapses to the cursor.
        /// </summary>
        public bool SetSelectionState(ref int nCursor, ref int nSelectionStart, ref int nSelectionEnd, bool bInitialCursorInSameGroup)
		{
			bool bRetVal = false;
			int nBeginChar = 0;
			bool bInitialCursorInSameGroupButChangeable = bInitialCursorInSameGroup;
			foreach (BaseCharGroup pChar in charGroupList)
			{
				bRetVal = pChar.SetSelectionState(ref nBeginChar, ref nCursor, ref nSelectionStart, ref nSelectionEnd, ref bInitialCursorInSameGroupButChangeable);
				if (bRetVal)
					break;
			}

			if (!bRetVal)
			{
				nSelectionStart = nCursor;
				nSelectionEnd = nCursor;
			}
			//hack to turn off selection on interger with parenthesis.
			if (MaskString != null &&  MaskString.StartsWith("[s]") && nCursor == 1) //HACK. avoid selection of minus sign
			{
				// For masks beginning with '[s]', the selection also collapses when the cursor is
				// at 1. MaskString is null only before a mask has ever been assigned.
				nSelectionStart = nCursor;
				nSelectionEnd = nCursor;
			}
			return bRetVal;
		}

		//
		//	Overload the function for a when the call does not specify bInitialCursorInSameGroup.
		//
		public bool SetSelectionState(ref int nCursor, ref int nSelectionStart, ref int nSelectionEnd)
		{
			const bool bInitialCursorInSameGroup = true;
			return SetSelectionState(ref nCursor, ref nSelectionStart, ref nSelectionEnd, bInitialCursorInSameGroup);
		}
		#endregion

		#region public NumberOfChars
        /// <summary>
        /// Returns the cached count without recomputing it from the groups, so it is only as
        /// current as the last operation that adjusted it.
        /// </summary>
        public int	GetNumberOfChar()
		{
            int nChars = nCharCount;

			return nChars;
		}

        /// <summary>
        /// Public, so callers can overwrite the cache; every internal edit also goes through here.
        /// </summary>
        public void SetNumberOfChars(int charCount)
        {
            nCharCount = charCount;
        }

        /// <summary>
        /// Sums each group's maximum. A group reporting -1 replaces the total so far with
        /// Int16.MaxValue, and later groups still add to it, so maxima 3, -1 and 2 give 32767 + 2 =
        /// 32769.
        /// </summary>
        public int GetMaxNumberOfChars()
		{
			int nMaxNumberOfChars = 0;
			int nGroupNumberOfChars = 0;
			foreach (BaseCharGroup pChar in charGroupList)
			{
				//
				// Some cases the max number of chars is -1, indicating unlimited.
				//

				nGroupNumberOfChars = pChar.MaxNumberOfChars;
				if (nGroupNumberOfChars == -1)
				{
					nMaxNumberOfChars = Int16.MaxValue;
				}
				else
				{
					nMaxNumberOfChars += nGroupNumberOfChars;
				}
			}
			return nMaxNumberOfChars;
		}

	
		/*------------------------------------------------
		DEBUG
		------------------------------------------------*/
		public override String	ToString()
		{
			
			// Debug dump. It calls GetString, which runs the default pass and can change the state
			// being printed.
			StringBuilder output=new StringBuilder();

			String	strOutputString = String.Format("MaskTree with MaskString : {0}\r\n--------------------\r\n", maskString);
			output.Append(strOutputString);

			foreach (BaseCharGroup pChar in charGroupList)
			{
				output.Append(pChar.ToString());
				output.Append("\r\n");
			}
	
			strOutputString = String.Format("\r\nNumber of chars: {0}", GetNumberOfChar());
			output.Append(strOutputString);

			strOutputString = String.Format("\r\nString is <{0}>", GetString());
			output.Append(strOutputString);

			return output.ToString();
		}

#endregion
	}
	#endregion	

	#region BaseChar Class -------------------------------------------------------------------------

	/// <summary>
	/// One character value with a fixed-length flag and optional bounds. The virtual methods
	/// advance a running position by one and decline, which is how a non-editable character
	/// behaves.
	/// </summary>
	class BaseChar
	{
		/*------------------------------------------------
		  DEFINES
		------------------------------------------------*/	
		public const int STRING_INDEX_BEGINNING = 0;
		/// <summary>
		/// Both values are -1. IsWithinSelection reads an end of -1 as running to the end.
		/// </summary>
		public const int STRING_INDEX_END = -1;
		public const int STRING_INDEX_NOT_FOUND = -1;

		/*------------------------------------------------
		DECLARATIONS
		------------------------------------------------*/
		private char cCharacterValue;
		private bool bFixedLength;
		/// <summary>
		/// Bounds apply only through the MinValue and MaxValue setters, which clamp the current
		/// value. Setting CharacterValue directly is not checked.
		/// </summary>
		private char minValue;
		private char maxValue;

		/*------------------------------------------------
		PUBLIC METHODS
		------------------------------------------------*/
		public char MinValue
		{
			get { return minValue; }
			set
			{
				minValue = value;
				// Raising the minimum pulls the current value up to it; a '\0' character becomes
				// the new minimum.
				if (cCharacterValue < minValue)
					cCharacterValue = minValue;
			}
		}

		public char MaxValue
		{
			get { return maxValue; }
			set
			{
				maxValue = value;
				if (cCharacterValue > maxValue)
					cCharacterValue = maxValue;
			}
		}

		public BaseChar(char character, bool fixedLength)
		{
			cCharacterValue = character;
			bFixedLength = fixedLength;
		}

		public BaseChar(char character)
			: this(character, true)
		{
		}

		public BaseChar(bool fixedLength)
			: this('\0', fixedLength)
		{
		}

		/// <summary>
		/// Defaults to '\0' with fixed length.
		/// </summary>
		public BaseChar()
			: this('\0', true)
		{
		}

		/// <summary>
		/// Copies the value and the fixed flag, but not MinValue or MaxValue.
		/// </summary>
		public BaseChar(BaseChar original)
			: this(original.cCharacterValue, original.bFixedLength)
		{
		}

		public override bool Equals(object obj)
		{
			BaseChar otherChar = obj as BaseChar;
			if (otherChar == null)
				return false;
			// Equality ignores the bounds.
			return otherChar.bFixedLength == bFixedLength && otherChar.cCharacterValue == cCharacterValue;
		}

		public override int GetHashCode()
		{
			// Hashes on the first UTF-8 byte of the character, so '\0' hashes to 0 and characters
			// sharing a leading byte collide. Equal objects share a character, so they hash alike.
			return Encoding.UTF8.GetBytes(cCharacterValue.ToString())[0];
		}

		public override String ToString()
		{
			return cCharacterValue.ToString();
		}

		/// <summary>
		/// The base character never deletes, but it still counts itself so later characters see the
		/// right position.
		/// </summary>
		public virtual bool DeleteChar(ref int beginningOfChar, int startSelection, int endSelection)
		{
			beginningOfChar ++;
			return false;
		}

		public virtual bool AddChar(char cChar, ref int BeginningOfChar, ref int nCursor)
		{
			BeginningOfChar ++;
			return false;
		}

		public char CharacterValue
		{
			get { return cCharacterValue; }
			set { cCharacterValue = value; }
		}

		public bool IsFixedLength
		{
			get { return bFixedLength; }
		}

		/// <summary>
		/// True when the position is at or after the start and is before the end, at an empty
		/// selection exactly, or the end is -1. With start 2 and end 5, positions 2 to 4 match and
		/// 5 does not; with start and end both 3, only 3 matches.
		/// </summary>
		protected static bool IsWithinSelection(int beginningOfChar, int startSel, int EndSel)
		{
			bool bRetVal = false;
			if (startSel <= beginningOfChar)
			{
				if ((beginningOfChar < EndSel) || (startSel == EndSel && EndSel == beginningOfChar) || (EndSel == -1))
					bRetVal = true;
			}
			return bRetVal;
		}

		/// <summary>
		/// Only the character at the cursor (or any position when Cursor is -1) is compared. On a
		/// mismatch the cursor is moved past it. The running position always advances by one.
		/// </summary>
		public virtual bool IsChar(ref int beginningOfChar, ref int Cursor, int cChar)
		{
			bool bRetVal = false;
			if (IsWithinSelection(beginningOfChar, Cursor, Cursor))
			{
				if (CharacterValue == cChar)
					bRetVal = true;
				else
					Cursor ++;
			}
			beginningOfChar ++;
			return bRetVal;
		}
	}

	#region	FixedEditableChar Class
	/// <summary>
	/// An editable fixed-length character whose cleared and default value is '0'.
	/// </summary>
	class FixedEditableChar : BaseChar
	{
		/*------------------------------------------------
		  DEFINES
		------------------------------------------------*/	
		public const char FIXED_EDITABLE_CHAR_DEFAULT_VALUE = '0';

		/*------------------------------------------------
		PUBLIC METHODS
		------------------------------------------------*/

		public FixedEditableChar(char character) : base(character, true)
		{
		}

		public FixedEditableChar()
			: this(FIXED_EDITABLE_CHAR_DEFAULT_VALUE)
        {
		}

		public FixedEditableChar(FixedEditableChar original)
			: this(original.CharacterValue)
		{
		}
		
		/// <summary>
		/// Copies only the value; this class always sets the fixed flag to true, and bounds are not
		/// copied.
		/// </summary>
		public FixedEditableChar Clone()
		{
			FixedEditableChar returnChar = new FixedEditableChar(CharacterValue);
			return returnChar;
		}

		/// <summary>
		/// Clears rather than removes: the slot stays and shows '0'. It returns false even when it
		/// was cleared.
		/// </summary>
		public override bool	DeleteChar(ref int nBeginningOfChar, int nStartSelection, int nEndSelection)
		{

			//
			// 0 the current digit.
			//

			if (IsWithinSelection(nBeginningOfChar, nStartSelection, nEndSelection))
				CharacterValue = FIXED_EDITABLE_CHAR_DEFAULT_VALUE;

			nBeginningOfChar ++;
			return false;
		}

		/// <summary>
		/// Overwrites in place when the running position equals the cursor, then moves the cursor
		/// past it. On success the running position is not advanced.
		/// </summary>
		public override bool	AddChar(char cChar, ref int nBeginningOfChar, ref int nCursor)
		{
			bool bRetVal = false;

			if (nBeginningOfChar == nCursor)
			{
				CharacterValue = cChar;
				nCursor ++;
				bRetVal = true;
			}
			else
			{
				nBeginningOfChar ++;
			}
			return bRetVal;
		}

		public override String	ToString()
		{
			return String.Format("FixedChar: Value: < {0} >, IsFixed: {1} ", CharacterValue, IsFixedLength);
		}
    }
    #endregion

    #endregion

    #region ClipboardHelper class
    /// <summary>
    /// Returns the clipboard's text, or an empty string when the clipboard is empty or has no text
    /// format.
    /// </summary>
    public class ClipboardHelper
    {
        public static string GetClipboardText()
        {
            IDataObject clipboardData = Clipboard.GetDataObject();
            if (clipboardData == null || !clipboardData.GetDataPresent(DataFormats.Text))
                return "";
            return clipboardData.GetData(DataFormats.Text).ToString();
        }
    } //end class ClipboardHelper
    #endregion

    #region CornersEditor
    /// <summary>
    /// Designer editor that shows a CornersEditorControl in a drop-down for the property being
    /// edited.
    /// </summary>
    public class CornersEditor : System.Drawing.Design.UITypeEditor
    {
        public CornersEditor() 
            : base()
        {
        }

        #region GetEditStyle
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // DropDown style makes the designer show an arrow button that calls EditValue.
            return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
        }
        #endregion

        #region EditValue
        /// <summary>
        /// Without the editor service it returns null, not the incoming value.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            //Gets a service from an IServiceProvider
            System.Windows.Forms.Design.IWindowsFormsEditorService service =
            (System.Windows.Forms.Design.IWindowsFormsEditorService)
            provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));

            if (service != null)
            {
                CornersEditorControl editorControl = new CornersEditorControl();
                // The incoming value is cast to Corners, so it must already be of that type.
                editorControl.DrawCorners = (Corners)value;

                //The size of the dropdown generated by EditValue inherits its size from
                //the UserControl that it uses.
                editorControl.Size = new System.Drawing.Size(188, 122);

                // DropDownControl returns only after the drop-down closes, so DrawCorners then
                // holds the user's choice.
                service.DropDownControl(editorControl);

                return editorControl.DrawCorners;
            }

            return null;
        }
        #endregion
    } //end class CornersEditor
    #endregion
}
