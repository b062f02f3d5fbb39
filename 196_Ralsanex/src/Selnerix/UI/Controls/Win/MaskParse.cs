using System;
using System.Collections;
using System.Windows.Forms;
using System.Text;

namespace Ralsanex.Selnerix.UI.Controls.Win
{
	/// <summary>
	/// MaskTree is made up of individual MaskTreeNodes that can be either Editable or NonEditable.
	/// The MaskTree can construct itself based on a masktree string that is similar to .Net's
	/// MaskedTextBox mask format.
	/// </summary>
	public class MaskTree
	{
		// Mask string in table 2 is "A1J\.(\.)[999] A0.0[-][9.9]E-H9"
		// ParseMaskString converts the mask string into a MaskTree by parsing out
		// editable/non-editable groups delimited by brackets, parentheses and braces.
		// The parameter nStartPos should default to 0.  Nonzero start positions correspond
		// to when we are parsing out characters inside a grouping.


		private string m_MaskString;
		/// <summary>
		/// Repeated groups are written as Xn{...}; for example X4 repeats a three-digit field
		/// followed by a dot, and the trailing dot is dropped after the last repeat.
		/// </summary>
		public const String MASK_STRING_IP_ADDRESS = "X4{D0[###]A1J\\.(\\.)}";
		public const String MASK_STRING_MAC_ADDRESS = "X6{[hh]A1(:)}";
		public const String MASK_STRING_PORT_NAME = "X8{[hh]A1(-)}";
		public const String MASK_STRING_BYTE_EDIT_4X2 = "X4{[hh]A1( )}";
		public const string MASK_STRING_BYTE_EDIT_2 = "[hh]";
		public const string MASK_STRING_HEXADECIMAL_2 = "[hh]";
		public const string MASK_STRING_HEXADECIMAL_4 = "[hhhh]";
		public const string MASK_STRING_HEXADECIMAL_2X2 = "X2{[hh]A1( )}";
		public const string MASK_STRING_HEXADECIMAL_3X2 = "X3{[hh]A1( )}";
		public const string MASK_STRING_HEXADECIMAL_4X2 = "X4{[hh]A1( )}";
		public const string MASK_STRING_HEXADECIMAL_2X4 = "X2{[hhhh]A1( )}";
		public const string MASK_STRING_BINARY_2X4 = "X2{[bbbb]A1( )}";
		public const string MASK_STRING_BINARY_6 = "[bbbbbb]";
		public const string MASK_STRING_BINARY_8 = "[bbbbbbbb]";
		public const string MASK_STRING_BINARY_3X4 = "X3{[bbbb]A1( )}";
		public const string MASK_STRING_BINARY_12 = "[bbbbbbbbbbbb]";
		public const string MASK_STRING_BINARY_4X8 = "X4{[bbbbbbbb]A1( )}";
		public const string MASK_STRING_EXPONENTIAL = "[9]A1(.)[9]A1(E-)D2[##]";
		public const string MASK_STRING_ERROR_RATE = "A1J.(1.)[9]A1(E-)D2[##]";
		public const string MASK_STRING_SOFTWARE_OPTION = "A1Jx(0\\x)[************************************************************************************]";
		public const string MASK_STRING_FLOAT_3DOT3 = "X2{D0[###](.)}";
		public const string MASK_STRING_FLOAT_4DOT3 = "D0[####](.)D0[###]";
		public const String MASK_STRING_FLOAT_4DOT2 = "D0[####](.)D0[##]";
		public const String MASK_STRING_FLOAT_12DOT9 = "D0[############](.)D0[#########]";
		public const String MASK_STRING_NEGATIVE_INTEGER_25 = "(-)[#########################]";
		public const String MASK_STRING_FREE_FORMAT = "";
		public const String MASK_STRING_MAX_NEGATIVE_INT64 = "(-)[###################]";
		public const String MASK_STRING_MAX_POSITIVE_INT64 = "[###################]";

		
		// m_nCharCount is the number of chars needed for this mask.
		int m_nCharCount;


		System.Collections.ArrayList m_CharGroupList;
	
		public MaskTree()
		{
			
			m_nCharCount = 0;
			m_CharGroupList = new System.Collections.ArrayList(); 

		}

		
		public string MaskString
		{
			get
			{
				return m_MaskString;
			}
			set
			{
				// Null is stored as an empty mask, which parses as one editable group that accepts
				// any char.
				if(value == null)
				{
					value = string.Empty;
				}

				m_MaskString = value;

				// Reparsing always starts from an empty group list and a count of zero.
				DeleteAllCharGroups();

				int nCharCount = 0;
				// if the string is empty, we still need to have a nodelist.  it will be 1
				// EditableNode that says to accept any char.
				if(value.Length == 0)
				{
					nCharCount = 0;
					EditableCharGroup tempcg = new EditableCharGroup();
					tempcg.ParseMaskString(value, ref nCharCount);
					m_CharGroupList.Add(tempcg);
				}


				// The empty mask goes through here too; the loop does not run on a zero length, so
				// the single group added above stays the only one.
				ParseMaskString(ref m_nCharCount);

				int nCursor = 0;
				int nDeltaCharCount = 0;
				foreach(BaseCharGroup curg in m_CharGroupList)
				{
					// Defaults are filled in once after parsing, and the count grows by the chars
					// they add.
					curg.SetToDefault(ref nCursor, ref nDeltaCharCount, true);
				}

				m_nCharCount += nDeltaCharCount;

				nDeltaCharCount=0;
			}
		}

		/// <summary>
		/// Parses from nStartPos until the end of the mask or a closing '}', adding groups in
		/// order. It returns false on an unknown char or an unclosed group; groups added before the
		/// failure are kept.
		/// </summary>
		private bool ParseMaskString(ref int nCharCount, int nStartPos)
		{
			bool bRetVal = true;
			bool bEndOfGroup = false;
			int nMaskLength = m_MaskString.Length;
			for(; nStartPos < nMaskLength && (bRetVal && !bEndOfGroup); nStartPos++)
			{
				int nGroupStart = nStartPos;
				// D or [ opens an editable group, A, J or ( opens a fixed one, and X opens a
				// repetition. Any other char at a group start fails the parse.
				char nextChar = m_MaskString.ToCharArray(nStartPos, 1)[0];
				if(nextChar == 'D' || nextChar == '[')
				{
					// editable group ends with ']'
					nStartPos = findGroupDelimiterInMaskString(nGroupStart, ']');
					if(nStartPos == -1)
					{
						bRetVal = false;
						bEndOfGroup = true;
						break;
					}
					EditableCharGroup editableGroup = new EditableCharGroup();
					editableGroup.ParseMaskString(m_MaskString.Substring(nGroupStart, nStartPos - nGroupStart + 1), ref nCharCount);
					m_CharGroupList.Add(editableGroup);
				}
				else if(nextChar == 'A' || nextChar == 'J' || nextChar == '(')
				{
					// non editable group ends with ')'
					nStartPos = findGroupDelimiterInMaskString(nGroupStart, ')');
					if(nStartPos == -1)
					{
						bRetVal = false;
						bEndOfGroup = true;
						break;
					}
					NonEditableCharGroup nonEditableGroup = new NonEditableCharGroup();
					nonEditableGroup.ParseMaskString(m_MaskString.Substring(nGroupStart, nStartPos - nGroupStart + 1), ref nCharCount);
					m_CharGroupList.Add(nonEditableGroup);
				}
				else if(nextChar == 'X')
				{
					// repeated grouping: Xn{...}
					int nRepeatCount = 0;
					nStartPos = findGroupDelimiterInMaskString(nGroupStart, '{');
					if(nStartPos == -1)
					{
						bRetVal = false;
						break;
					}
					nGroupStart++;
					// The repeat count is the text between X and '{'; X4{ gives 4. A non-number
					// throws FormatException.
					nRepeatCount = int.Parse(m_MaskString.Substring(nGroupStart, nStartPos - nGroupStart));
					nGroupStart = nStartPos = nStartPos + 1;
					for(int nRepeat = 0; nRepeat < nRepeatCount; nRepeat++)
					{
						// Each pass reparses the same body, so the groups of one repeat are added
						// again after the last.
						ParseMaskString(ref nCharCount, nGroupStart);
					}

					// the repetition must not end with a separator
					BaseCharGroup lastGroup = (BaseCharGroup)m_CharGroupList[m_CharGroupList.Count - 1];
					// Drops the last repeat's trailing separator so that X4 of a field and a dot
					// gives four fields and three dots. Its chars are taken off the count too.
					if(!lastGroup.IsEditable)
					{
						nCharCount = nCharCount - lastGroup.GetNumberOfChar();
						m_CharGroupList.RemoveAt(m_CharGroupList.Count - 1);
					}
					// Skips past the body to its '}' so the outer loop resumes after the
					// repetition.
					nStartPos = findGroupDelimiterInMaskString(nGroupStart, '}');
				}
				else if(nextChar == '}')
				{
					// Ends a nested call made for a repetition body.
					bEndOfGroup = true;
				}
				else
				{
					bRetVal = false;
				}
			}
			return bRetVal;
		}

		private bool ParseMaskString(ref int nCharCount)
		{
			return ParseMaskString(ref nCharCount, 0);
		}

		public bool DeleteCharsBetween(int nSelectionStart, int nSelectionEnd, bool bSetToDefault)
		{
			bool bRetVal=false;
			int nDeltaCharCount = 0, nCurrentChar = 0;
			foreach(BaseCharGroup curg in m_CharGroupList)
			{
				// Every group is visited even after a change, because each moves nCurrentChar
				// along for the groups after it.
				bool bDirty = curg.DeleteCharGroupCharacters(ref nCurrentChar, ref nDeltaCharCount, nSelectionStart, nSelectionEnd, bSetToDefault);
				
				if(bRetVal == false) // if true, we can set the flag no longer.
				{
					if(bDirty) 
					{
						bRetVal = bDirty;
					}
				}
			}

			// Groups report length changes as a delta; the tree count is updated once after the
			// pass.
			SetNumberOfChars(GetNumberOfChar()+nDeltaCharCount);

			return bRetVal;
		}

		public bool DeleteCharsBetween(int nSelectionStart, int nSelectionEnd)
		{
			return DeleteCharsBetween(nSelectionStart, nSelectionEnd, true);
		}

		public void SetAllToDefault(bool bForceDefault)
		{
			int nDeltaCharCount = 0, nCursor = 0;
			foreach(BaseCharGroup curg in m_CharGroupList)
			{
				curg.SetToDefault(ref nCursor, ref nDeltaCharCount, bForceDefault);
			}

			SetNumberOfChars(GetNumberOfChar()+nDeltaCharCount);
		}

		public void SetAllToDefault()
		{
			SetAllToDefault(false);
		}
		
		public void DeleteAllCharGroups()
		{
			m_CharGroupList.Clear();
			SetNumberOfChars(0);
		}

		/// <summary>
		/// Returns the closest editable character position to nCursorPos. Similar to the FindNextTabStop concept. 
		/// It will go through the tree looking for Editable characters the closest editable character found within the tree.
		/// CharGroups will, in decreasing priority, find the editable char going forward (bSearchForward).
		/// CharGroups with the same priority and the closest to the cursor position wins the competition amil char group with the same priority.
		/// If an editable page is not found within the string, the cursor will go to a non editable char. 
		/// </summary>
		/// <param name="nCursorPos">
		/// Cursor position
		/// </param>
		/// <param name="bSearchForward">
		/// The search begin forward or backward 
		/// </param>
		/// <returns>
		/// true means an editable char was found
		/// </returns>
		public bool GetClosestEditableCharPos(ref int nCursorPos, bool bSearchForward)
		{
			bool bRet = false;

			// The forward pass starts counting at 0 from the first group, and the backward pass
			// starts at the total length from the last group. The first group that finds an
			// editable char stops the search.
			if(m_CharGroupList.Count > 0) // search for an Editable node that is not the nodelist[xxx]
			{
				if(bSearchForward == true)
				{
					int nCursorDelta = 0;
					foreach(BaseCharGroup curg in m_CharGroupList)
					{
						bRet = curg.GetClosestEditableCharPos(ref nCursorDelta, ref nCursorPos, bSearchForward);
						if(bRet)
						{
							break;
						}
					}												
				}
				else
				{
					int nCursorDelta = this.GetNumberOfChar();
					for(int index = m_CharGroupList.Count-1; index >= 0; index--)
					{
						BaseCharGroup curg = (BaseCharGroup)m_CharGroupList[index];
						bRet = curg.GetClosestEditableCharPos(ref nCursorDelta, ref nCursorPos, bSearchForward);
						if(bRet)
						{
							break;
						}
					}
				}
			}

			return bRet;
		}

		public bool GetClosestEditableCharPos(ref int nCursorPos)
		{
			return GetClosestEditableCharPos(ref nCursorPos, true);
		}

		public bool GetCharGroupSelectedRange(int nCharGroupIndexToFind, ref int nSelectionStart, ref int nSelectionEnd)
		{
			bool bRet = true;
			int nStartPosition = 0;
			// Walks groups 0..index so that each one advances nStartPosition; the range that is
			// left belongs to the target group. It returns false if the index is past the list.
			for(int index=0; index <= nCharGroupIndexToFind; index++)
			{
				if(index >= m_CharGroupList.Count)
				{
					bRet = false;
					break;
				}
				BaseCharGroup curg = (BaseCharGroup)m_CharGroupList[index];
				curg.GetCharGroupSelectedRange(ref nStartPosition, ref nSelectionStart, ref nSelectionEnd);
			}
			return bRet;
		}
		/// insert character keyCode given cursor at nCursor
		/// Return true if the char was inserted successfully.
		/// The character insertion is made by the transparent node
		public bool InsertKeyAt(char charToInsert, bool bIsVirtualKey, ref int nCursor, 
			ref int nSelectionStart, ref int nSelectionEnd)
		{
			return InsertKeyAt((Keys)charToInsert,bIsVirtualKey,ref  nCursor, ref nSelectionStart, ref nSelectionEnd);
		}

		public bool InsertKeyAt(Keys keyCode, bool bIsVirtualKey, ref int nCursor, 
			ref int nSelectionStart, ref int nSelectionEnd)
		{
			int nPreSelectionStart = 0;
			int nPreSelectionEnd = 0;
			string preStringBefore= "";
			string preString = "";
			bool isThereSelectedChars=false; //char was selected already and deleted
			
			bool bInsertSucceeded = false; // char was inserted succesfully

			bool bChoosingChars=false;	   //char group wants to insert char a while move cursor

			bool bSelectionWasComplete=false; 

			int nCurrentGroup=0;
			int nCharCountDelta = 0;

			// Echo all navigation and delete key operations as we go
			bool bNavKey = ProcessKeyPressed(keyCode, bIsVirtualKey, ref  nCursor, 
				ref nSelectionStart, ref nSelectionEnd, ref nCharCountDelta);
			// Navigation and delete keys are already handled by ProcessKeyPressed; only plain
			// chars go on to be inserted.
			if(!bNavKey && !bIsVirtualKey)
			{
				char cAscii = Convert.ToChar(keyCode);

				
				//store cursor to calculate position of potential char group jumper
				nCursor = nSelectionStart;

				//The jumping flag is true if a char group inside a jumping char group is already reached
				bool bJumpingFlag = false;

				
				//data char intepreter - search for jumper
				int nValidJumperCharGroup = getValidJumpingCharGroupIndex(ref bJumpingFlag, nSelectionStart, cAscii);

				// data char intepreter - if a valid char group jumper is found, redirect user (lose char that
				// looks for jump function)
				if(nValidJumperCharGroup != -1 && nValidJumperCharGroup < m_CharGroupList.Count-1)
				{
					// selection is valid if it Finds a char group for a certain character
					if(GetCharGroupSelectedRange(nValidJumperCharGroup+1, ref nSelectionStart, ref nSelectionEnd))
					{
						bInsertSucceeded = true;
						// set the cursor to selectionStart so that insertion acts as expected
						nCursor = nSelectionStart;
					}
				}
				// data char interpreter - char wants to jump to new position but it is alone in a completly 
				// editable char group so the char will lose its function and the cursor will not jump 
				// to a new position
				else if(bJumpingFlag)
				{
					// if the char group was an editable group, nothing is done and the char is lost.
					// else if the char group was a non editable it will be inserted at its default position.
					bInsertSucceeded = true;
				}
				// if not in the process of looking for a valid char group jumper
				else
				{
					int nGroupCharCount = 0;
					// The whole text is selected, which the caret step at the end of this method
					// depends on.
					if(nSelectionEnd-nSelectionStart == GetStringLength())
					{
						isThereSelectedChars = true;
					}
					//xSelection != 0 when in the data char interpreter mode. It will run only
					//if there is data selected to be deleted
					int nSelectionWidth = nSelectionEnd - nSelectionStart;
					// data char interpreter - first remove data so that user can type along new data
					if(nSelectionWidth > 0 && nCursor != nSelectionEnd)
					{
						preStringBefore=GetString();
						preString = preStringBefore.Substring(nCursor, (nSelectionEnd-nSelectionStart));
						DeleteCharsBetween(nCursor, nSelectionEnd, false);

						bChoosingChars = true;

					}


					
						
					//insert char in valid char group (still not manual insertion)
					foreach(BaseCharGroup curg in m_CharGroupList)
					{
						//nCurrentGroup runs one past the group tried; the restore check below subtracts 1. This adjustment is needed 
						//when the cursor is on the char. The parameter is therefore set to the correct value
					    //in the next step so that the focus doesn't hang on.
						nCurrentGroup++;
						//actual inserting(char group part!)
						bInsertSucceeded = curg.AddCharAt(cAscii, ref nGroupCharCount,
							ref nCursor, ref nCharCountDelta);


						if(bInsertSucceeded)
						{
							bSelectionWasComplete=true;
							break;
						}


						// Guarantees preString[0] exists for the jump check below.
						if (preString == "") {
							preString = "\u00A0"; // non-breaking space
						}

						// Stops once past the group under the cursor unless that group treats the
						// char as a jump.
						if(nCurrentGroup > findGroupFromCursorPosition(nCursor+1) && curg.IsJumpingChar(ref bJumpingFlag, ref nGroupCharCount, nCursor, preString[0]) == false)
						{	
							break;
						}
					}


						

					// Nothing was inserted, so the deleted selection is restored. Fixed-length
					// masks restore just the deleted part; others restore the whole earlier
					// string.
					if(bChoosingChars && bSelectionWasComplete == false)
					{
						// selectionStart is always the lowest value for cursor position
						if(nSelectionStart > nSelectionEnd)
						{
							nPreSelectionStart = nSelectionEnd;
							nPreSelectionEnd = nSelectionStart;
						}
						else
						{
							nPreSelectionStart = nSelectionStart;
							nPreSelectionEnd = nSelectionEnd;
						}

						// if the mask is fixed length, the data can be restored to is previous 
						// position that the cursor was on.
						if((isFixedLengthChar())&& IsEditableCharGroup(nCurrentGroup - 1))
						{
							SetString(preString, nPreSelectionStart, nPreSelectionEnd);
						}
						else
						{
							SetString(preStringBefore);
						}
					}

					// set the new selection parameters and move cursor along with insert
					SetSelectionState(ref nCursor, ref nSelectionStart , ref nSelectionEnd);
				} 

				// Applies every length change made above at once.
				SetNumberOfChars(GetNumberOfChar()+nCharCountDelta);
			}
			
			// jump to the end of the selected text when selection width is between 1 and max, and not lost
			if((isThereSelectedChars == true) && (nCursor < GetStringLength()) && (nSelectionEnd-nSelectionStart == 0) && (nCurrentGroup > 1))
			{
				nCursor=nCursor+1;
			}

			return bNavKey || bInsertSucceeded;
		}

		private bool ProcessKeyPressed(Keys keyCode, bool bIsVirtualKey, ref int nCursor, 
			ref int nStartSelection, ref int nEndSelection, ref int nCharCountDelta)
		{
			bool bProcessed = false;

			{

				switch(keyCode)
				{
					case Keys.Left:
					{
						
						if(bIsVirtualKey)
						{
                            ProcessArrowKey(false, ref nCursor);
                            bProcessed = true;
						}

						break;
					}
					case Keys.Right:
					{
						if(bIsVirtualKey)
						{
							ProcessArrowKey(true, ref nCursor);
							bProcessed = true;
						}
						break;
					}
					case Keys.Back:
					{
						// Backspace is always reported as handled, even at position 0, so the key
						// is not passed on to default processing.
						bProcessed = true;

						// An empty selection, or one char in a fixed-length slot, is treated as a
						// caret and deletes the char before it.
						if(nStartSelection == nEndSelection || (nStartSelection+1 == nEndSelection && isFixedLengthChar(nCursor)))
						{
							// no selection - delete previous character
							nCursor = nStartSelection;
							{
								// back space acts exactly the same as
								// going left and deleting the next character
								bProcessed = ProcessArrowKey(false, ref nCursor);
								SetSelectionState(ref nCursor, ref nStartSelection, ref nEndSelection);
							}
						}

						// At position 0 the arrow step fails, and then nothing is deleted.
						if(bProcessed)
						{
							// else delete only selection
							
							DeleteCharsBetween(nStartSelection, nEndSelection, true);
						}

						// we will always handle back space even if we didn't process it
						bProcessed = true;
						// either way - finish handling the back character processing
						break;
						
					}
					case Keys.Delete:				
					{
						{
							if(bIsVirtualKey)
							{
								// delete all the selection
								DeleteCharsBetween(nStartSelection, nEndSelection, true);
								bProcessed = true;
							}
						}
						break;
					}
					case Keys.Home:
					{
						if(bIsVirtualKey)
						{
							nCursor = 0;
							bProcessed = true;
						}

						break;
					}
					case Keys.End:  // Goto the last EditBox
					{
						if(bIsVirtualKey)
						{
							// End goes to the tree's char count, which can differ from the
							// displayed string length.
							nCursor = GetNumberOfChar();
							bProcessed = true;
						}
					
						break;

					}
					case Keys.Up:
						break;

				}
			}
			// Set selection state
			if(bProcessed)
			{
				SetSelectionState(ref nCursor, ref nStartSelection, ref nEndSelection);
			}

			return bProcessed;
		}

		private bool ProcessArrowKey(bool bRightArrow, ref int nCursor)
		{
			int nCursorDelta=0;
			bool bUsed=false;
			if(bRightArrow)
			{
				// The caret moves one step and then snaps to the nearest editable char in the
				// direction of travel.
				if(nCursor < GetNumberOfChar())
				{
					nCursor = nCursor+1;
					bUsed=true;

					// set all cursor value to 0 so that first group can set is value
					nCursorDelta=0;
					bool bFound=false;

					// search forward
					for(int nCurrentGroup = 0; nCurrentGroup < m_CharGroupList.Count; nCurrentGroup++)
					{
						// get the group and find the character
						BaseCharGroup curCharGroup = (BaseCharGroup)m_CharGroupList[nCurrentGroup];
						bFound = curCharGroup.GetClosestEditableCharPos(ref nCursorDelta, ref nCursor, bRightArrow);
						if (bFound)
							break;
					}
				}
			}
			else
			{
				if(nCursor > 0)
				{
					nCursor = nCursor-1;
					bUsed=true;

					// set all cursor value to max so that last group can set is value
					nCursorDelta=GetNumberOfChar();
					bool bFound=false;


					// search backward
					for(int nCurrentGroup = m_CharGroupList.Count-1; nCurrentGroup >= 0; nCurrentGroup--)
					{
						// get the group and find the character
						BaseCharGroup curCharGroup = (BaseCharGroup)m_CharGroupList[nCurrentGroup];
						bFound = curCharGroup.GetClosestEditableCharPos(ref nCursorDelta, ref nCursor, bRightArrow);
						if (bFound)
							break;
					}
				}
			}
			return bUsed;
		}

		// returns true if the char that is fixed length
		private bool isFixedLengthChar(int nCursorPos)
		{
			int nCursor = 0;
			bool bRet=false, bFoundIt=false;

			foreach(BaseCharGroup curg in m_CharGroupList)
			{	
				// Groups walk in order, moving nCursor, until one owns nCursorPos.
				bFoundIt = curg.IterativeIsFixedLengthChar(ref bRet, ref nCursor, nCursorPos);
				if (bFoundIt)
				{
					break;
				}
			}
				
			return bRet;
		}

		private bool isFixedLengthChar()
		{
			return isFixedLengthChar(0);
		}

		public string GetString()
		{
			// Fills in default chars before reading, so this getter can change the tree and its
			// count.
			SetAllToDefault(false);
			StringBuilder sb=new StringBuilder();
			foreach(BaseCharGroup curg in m_CharGroupList)
			{
				sb.Append(curg.GetString());
			}
			return sb.ToString();
		}

		/// <summary>
		/// Unlike GetString, this measures without filling in defaults.
		/// </summary>
		public int GetStringLength()
		{
			StringBuilder sb=new StringBuilder();
			foreach(BaseCharGroup curg in m_CharGroupList)
			{
				sb.Append(curg.GetString());
			}
			return sb.ToString().Length;
		}

		public bool SetString(string strNewString)
		{
			return SetString(strNewString, 0, -1);
		}

		public bool SetString(string strNewString, int n32StartPos)
		{
			return SetString(strNewString, n32StartPos, -1);
		}

		/// <summary>
		/// Rebuilds the text one char at a time through InsertKeyAt. Fixed groups are found by
		/// locating their text in the new string. If that text is missing, it is appended so the
		/// split still works.
		/// </summary>
		public bool SetString(string strNewString, int n32StartPos, int n32EndPos)
		{
			bool bRC = true;

			int nEditPosBegin=0, nEditPosEnd=0, n32TransPosBegin=0, nCurrentChar=0;
			// Replacing a range first clears it without filling in defaults.
			if (n32StartPos != n32EndPos)
			{
				DeleteCharsBetween(n32StartPos, n32EndPos, false);
			}

			int nCurrentCharGroup = 0;
			int nCurrentGroup = 0;
			for(; bRC == true && nEditPosBegin < strNewString.Length; nCurrentGroup++)
			{
				if(nCurrentGroup >= m_CharGroupList.Count)
				{
					nEditPosEnd = strNewString.Length;
				}
				else
				{
					BaseCharGroup curg = (BaseCharGroup)m_CharGroupList[nCurrentCharGroup];
					// Editable groups are skipped here; their chars come from the text before the
					// next fixed group.
					if (curg.IsEditable)
					{
						string strTemp = curg.GetString();
						nCurrentChar += strTemp.Length;
						nCurrentCharGroup ++;
						continue;
					}

					string strTransString = curg.GetString();
					n32TransPosBegin = strTransString.Length;

					nEditPosEnd = strNewString.IndexOf(strTransString, nEditPosBegin);
					if(nEditPosEnd == -1)
					{
						nCurrentChar= strNewString.Length;
						strNewString = strNewString.Insert(
							nCurrentChar, strTransString);
					
						nEditPosEnd = nCurrentChar;
					}

					nCurrentChar += n32TransPosBegin;
				}
			 
				// now add string to our node list object until we reach nEditPosEnd
				string strThisItem = strNewString.Substring(nEditPosBegin, nEditPosEnd-nEditPosBegin);
			
				if (strThisItem.Length > 0)
				{
					for(int n32Index = 0; (n32Index < strThisItem.Length) && (bRC != false); n32Index++)
					{
						int n32StartPosBackup = n32StartPos;
						int n32EndPosBackup = n32StartPos;
						bRC = InsertKeyAt(strThisItem[n32Index], false, ref n32StartPos, 
							ref n32StartPosBackup, ref n32EndPosBackup);
						
					}
					nEditPosBegin += strThisItem.Length + n32TransPosBegin;
				}

				// if we had zero length editNode, we should always set nEditPosEnd and 
				// nEditPosBegin to the begining and not the end position.
				if (nEditPosEnd == nEditPosBegin)
				{
					nEditPosBegin += n32TransPosBegin;
				}
				// The insertion cursor never lags behind the text already used.
				if(n32StartPos < nEditPosBegin)
				{
					n32StartPos = nEditPosBegin;
				}
				n32TransPosBegin = 0;
				nCurrentCharGroup++;
			}

			return bRC;


		}

		// returns the index of the found delimiter character.
		private int FindGroupDelimiterInMaskString(int nStartingIndex, char n32SpecialChar, bool bFindBackslash)
		{
			int nRetVal = -1;

			for(int n32index = nStartingIndex; n32index < m_MaskString.Length; n32index++)
			{
				char nextChar = m_MaskString.ToCharArray(n32index,1)[0];
				
				if(nextChar == '\\' && !bFindBackslash)
				{	// skip over the special case - "\." or "\x"
					n32index++;
					n32index++;

					// verify indexes
					if(n32index >= m_MaskString.Length)
					{
						break;
					}
				}
				nextChar = m_MaskString.ToCharArray(n32index,1)[0];

				// if we have reached the delimiter, return.
				if (n32SpecialChar == nextChar) 
				{
					nRetVal = n32index;
					break;
				}
				if  (n32SpecialChar == 0 && (nextChar == 'D' || nextChar == 'J' || nextChar == 'X'
					|| nextChar == '*' || nextChar == 'F'
					|| nextChar == '(' || nextChar == ')'
					|| nextChar == '[' || nextChar == ']'
					|| nextChar == '{' || nextChar == '}'
					|| (nextChar == '\\' && bFindBackslash)))
				{
					nRetVal = n32index;
					break;
				}

			}

			return nRetVal;
		}

		private int findGroupDelimiterInMaskString(int nStartingIndex, char n32SpecialChar)
		{
			return FindGroupDelimiterInMaskString(nStartingIndex,n32SpecialChar,false);
		}
		private int findGroupDelimiterInMaskString(int nStartingIndex)
		{
			return FindGroupDelimiterInMaskString(nStartingIndex,(char)0,false);
		}
		private int findGroupDelimiterInMaskString()
		{
			return FindGroupDelimiterInMaskString(0,(char)0,false);
		}
		private int findGroupDelimiterInMaskString(char n32SpecialChar)
		{
			return FindGroupDelimiterInMaskString(0, n32SpecialChar,false);
		}

		private int findGroupDelimiterInMaskString(char n32SpecialChar, bool bFindBackslash)
		{
			return FindGroupDelimiterInMaskString(0, n32SpecialChar,bFindBackslash);
		}

		/// <summary>
		/// cursorPosition finds an index of a char group containing the cursor position.
		/// This method allows the boundary character group to interpret data from cursor position.
		/// </summary>
		/// <param name="cursorPosition"></param>
		/// <returns></returns>
		private int findGroupFromCursorPosition(int cursorPosition)
		{
			int sectionResult=0;
			int groupIndex=0;
			// Returns the index just past the group where the running length reaches the cursor.
			// Example: groups of 3, 1 and 3 with cursor 4 give 2.
			for (groupIndex=0; groupIndex < m_CharGroupList.Count && sectionResult < cursorPosition; ++groupIndex)
			{
				sectionResult = sectionResult + ((BaseCharGroup)m_CharGroupList[groupIndex]).GetNumberOfChar();
			}
			return groupIndex;
		}

		/// <summary>
		/// retrieves the char group index containing a valid jumping character.
		/// </summary>
		/// <param name="bFoundIt">found flag</param>
		/// <param name="nStartCursor"></param>
		/// <param name="cChar"></param>
		/// <returns></returns>
		private int getValidJumpingCharGroupIndex(ref bool bFoundIt, int nStartCursor, char cChar)
		{
			int locatedCharGroupCursorPosition;
			//find char group index containing cursor position
			locatedCharGroupCursorPosition = findGroupFromCursorPosition(nStartCursor); //CharGroupPosition

			int nValidCharGroup =-1;

			bFoundIt = false;
			// going from char group of cursor index find the jumping char group
			for(int nGroupCurrentIndex=locatedCharGroupCursorPosition;
				nGroupCurrentIndex < m_CharGroupList.Count && nValidCharGroup==-1;++nGroupCurrentIndex)
			{
				BaseCharGroup curg = (BaseCharGroup)m_CharGroupList[nGroupCurrentIndex];
				// select next char group if it is a valid jumping char group
				if (curg.IsJumpingChar(ref bFoundIt, ref locatedCharGroupCursorPosition, nStartCursor, cChar))
				{
					nValidCharGroup = nGroupCurrentIndex;
				}
			}
			return nValidCharGroup;
		}

		/// <summary>
		/// Do the char group boundary block this char group from choosing data?
		/// </summary>
		/// <param name="nCharGroupIndex">current char group index</param>
		/// <returns>true=char group allows character processing</returns>
		private bool IsEditableCharGroup(int nCharGroupIndex)
		{
			bool bFoundEditableCharGroup = false;
			// validate index
			if(nCharGroupIndex >= 0 && nCharGroupIndex < m_CharGroupList.Count)
			{
				BaseCharGroup curg = (BaseCharGroup)m_CharGroupList[nCharGroupIndex];
				// find the char group and check the editable flag
				bFoundEditableCharGroup = curg.IsEditable;
			}
			return bFoundEditableCharGroup;
		}

		
		/// Set the default masking selection- Editable node that isn't EditableNode[xxx] or
		/// if that does not exist, then set the cursor to the first character.
		/// Returns true if a char group set the selection.  It outputs an edit selection that is correct.

		public bool SetSelectionState(ref int nCursor, ref int nSelectionStart , ref int nSelectionEnd, 
			bool bInitialCursorInSameGroup)
		{
			bool bFound= false;
			bool bCursorInSameGroup = bInitialCursorInSameGroup;

			int nStartPos=0;
			foreach(BaseCharGroup curg in m_CharGroupList)
			{	// obtain index information and start and end indicies inside the character group.
				bFound = curg.SetSelectionState(ref nStartPos, ref nCursor, 
					ref nSelectionStart, ref nSelectionEnd, ref bCursorInSameGroup);
				if(bFound)
				{
					break;
				}
			}


			if(!bFound)
			{
				nSelectionStart = nCursor;
				nSelectionEnd = nCursor;
			}

			// This piece of code takes care of the [s] port name edit box where the cursor should be on the first
			// character because of its fixed length chararcteristic.
			if(MaskString != null && MaskString.StartsWith("[s]") && nCursor == 1)
			{
				nSelectionStart = nCursor;
				nSelectionEnd = nCursor;
			}

			return bFound;
		}


		public bool SetSelectionState(ref int nCursor, ref int nSelectionStart , ref int nSelectionEnd)
		{
			return SetSelectionState(ref nCursor, ref nSelectionStart, ref nSelectionEnd, true);
		}

		public int GetNumberOfChar()
		{
			return m_nCharCount;
		}

		public void SetNumberOfChars(int nCharCount)
		{
			m_nCharCount = nCharCount;
		}

		public int GetMaxNumberOfChars()
		{
			int nRet = 0, nGroupMax = 0;
			foreach(BaseCharGroup curg in m_CharGroupList)
			{
				nGroupMax = curg.MaxNumberOfChars;
				// Any unbounded group (-1) makes the total short.MaxValue; groups after it still
				// add to it.
				if(nGroupMax == -1)
				{
					nRet = short.MaxValue;
				}		
				else
				{
					nRet += nGroupMax;
				}
			}
			return nRet;
		}

		public override string ToString()
		{
			StringBuilder sb=new StringBuilder();
			// Calls GetString, which fills in defaults, so this can change the tree.
			string szStr = String.Format("MaskTree with MaskString : {0}\r\n--------------------\r\n",m_MaskString);
			sb.Append(szStr);
			foreach(BaseCharGroup curg in m_CharGroupList)
			{
				sb.Append(curg.ToString());
				sb.Append("\r\n");
			}

			szStr = String.Format("\r\nNumber of chars: {0}", GetNumberOfChar());
			sb.Append(szStr);
			szStr = String.Format("\r\nString is <{0}>", GetString());
			sb.Append(szStr);
			return sb.ToString();
		}

    }// of maskTree class

    // !!!!!!!!!!!!!!!!!!!!! NonEditableChar - Begin !!!!!!!!!!!!!!!!!!!!!!!!!!
    internal class NonEditableChar : BaseChar
	{
        #region public methods

        #region constructor / clone methods

        public NonEditableChar()
            : base('\0', true)
        {

        }

		public NonEditableChar(char nonEditableChar) : base(nonEditableChar, true)
		{
		}

		public NonEditableChar Clone()
		{
			NonEditableChar newChar = new NonEditableChar(CharacterValue);
			return newChar;
		}

		#endregion		

		/// <summary>
		/// A fixed char is never deleted, but it still advances the position so the chars after it
		/// line up.
		/// </summary>
		public override bool DeleteChar(ref int nBeginningOfChar, int nStartSelection, int nEndSelection)
		{
			++nBeginningOfChar;
			return false;
		}

		public override string ToString()
		{
			return String.Format("FixedChar: Value: < {0} >, IsFixed: {1} ", CharacterValue, IsFixedLength);
		}

        #endregion
    }
    // !!!!!!!!!!!!!!!!!!!!! NonEditableChar - End !!!!!!!!!!!!!!!!!!!!!!!!!!!!
}
