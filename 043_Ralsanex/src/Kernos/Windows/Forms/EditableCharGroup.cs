using System;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Forms
{
	/// <summary>
	/// A group of editable characters within a mask.
	/// </summary>
	class EditableCharGroup : BaseCharGroup
	{
		private string defaultValueString = string.Empty;
		private string maskForThisGroup = string.Empty;
		/// <summary>
		/// Index in the group's mask of the first character after '['. ParseMaskString sets it;
		/// AddCharAt adds the char position to it.
		/// </summary>
		private int maskStartIndex = 1;

		#region public constructor/clone

		public EditableCharGroup()
		{
			bIsEditable = true;
		}

		//Copy Constructor
		public EditableCharGroup(EditableCharGroup original)
		{
			// maskForThisGroup and maskStartIndex are not copied, so a copy falls back to the '*'
			// wildcard for variable chars until its mask is parsed again.
			defaultValueString = original.defaultValueString;
			charList = (System.Collections.ArrayList)original.charList.Clone();
			nMaxNbChar = original.nMaxNbChar;			
			bIsEditable = true;
		}		

		public EditableCharGroup Clone()
		{				
			EditableCharGroup cg = new EditableCharGroup();
			cg.defaultValueString = defaultValueString;
			cg.bIsEditable = true;
			cg.charList = (System.Collections.ArrayList)this.charList.Clone();
			cg.nMaxNbChar = nMaxNbChar;
			return cg;
		}

		#endregion // public constructor/clone

		#region internal members - methods

		public override bool DeleteCharGroupCharacters(ref int nBeginningOfCharGroup, 
			ref int nCharCountDelta,
			int nStartSelection,
			int nEndSelection,
			bool bSetToDefault)
		{
			bool wasWithinSelection = false;
			int nBeginningOfCharPos = nBeginningOfCharGroup;

			// moves the beginning of the group to the next group
			this.setCursorToNextCharGroup(ref nBeginningOfCharGroup);

			if (this.isWithinSelection(nBeginningOfCharPos, nStartSelection, nEndSelection, false, true))
			{
				// selected
				wasWithinSelection = true;

				int i = 0;
				while(i < charList.Count)
				{
					BaseChar bc = ((BaseChar)charList[i]);
					
					// When a char reports removal the index stays the same, because the following
					// chars shift down into the slot.
					if (bc.DeleteChar(ref nBeginningOfCharPos, nStartSelection, nEndSelection) == true)
					{
						// element was removed, we should not incrieas the index
						this.deleteChar( i );
						nCharCountDelta--;
					}
					else
					{
						i++;
					}
				}

				if (bSetToDefault)
				{
					this.SetToDefault(ref nBeginningOfCharGroup, ref nCharCountDelta, false);
				}
			}

			return wasWithinSelection;
		}

		public override bool DeleteCharGroupCharacters( ref int nBeginCharGroup,
			ref int nCharCountDelta)
		{
			return DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta,
				0, -1, false);
		}

		public override bool DeleteCharGroupCharacters( ref int nBeginCharGroup,
			ref int nCharCountDelta, 
			int nStartSelection)
		{
			return this.DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta,
				nStartSelection, -1, false);
		}

		public override bool DeleteCharGroupCharacters( ref int nBeginCharGroup,
			ref int nCharCountDelta, 
			int nStartSelection,
			int nEndSelection)
		{
			return this.DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta,
				nStartSelection, nEndSelection, false);
		}

		public override void SetToDefault( ref int nBeginCharGroup,
			ref int nCharCountDelta,
			bool bForceDefault)
		{
			if (bForceDefault)
			{
				// delete chracters before putting the default value
				this.DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta);
			}			

			// Defaults fill only an empty group, or a fixed-length group when forced. Otherwise a
			// group the user has already typed in keeps its characters.
			if ( GetNumberOfChar() <= 0 || (isFixedLengthChar(nBeginCharGroup, nBeginCharGroup) && bForceDefault) )
			{
				
				int nNbDefaultChar = this.defaultValueString.Length;
				int nCurrentCharPos = nBeginCharGroup;
				// The defaults are added last character first at the same position, so each one
				// pushes the previous ones right. For example, "12" adds '2' and then '1', which
				// leaves "12".
				for (int i = nNbDefaultChar - 1; i >= 0; i--)
				{
					// give the position where the last char was entered
					AddCharAt(defaultValueString[i], ref nBeginCharGroup, ref nCurrentCharPos, ref nCharCountDelta);
				}
			}
		} // end of function SetToDefault

		public override void SetToDefault(ref int nBeginCharGroup,
			ref int nCharCountDelta)
		{
			SetToDefault(ref nBeginCharGroup, ref nCharCountDelta, false );
		}

		public override bool AddCharAt( char cChar,
			ref int nBeginningOfCharPos,
			ref int nCursor,
			ref int nCharCountDelta)
		{
			bool isCharAdded = false;


			// if this is a char to replace, replace only the char
			if (isWithinSelection(nBeginningOfCharPos, nCursor, nCursor, true, true) == true)
			{				
				if (isFixedLengthChar(nBeginningOfCharPos, nBeginningOfCharPos))
				{
					// fixed length char. We check which char it belongs to and insert it.
					
					for (int k = 0; k >= 0 && k < this.GetNumberOfChar(); k++)
					{
						BaseChar bc = ((BaseChar)charList[k]);

						bool isInCharLimit = false;

						// check the charlimit.

						if (bc.MaxValue == 'F')
						{
							// if the maxvalue is F, it is an hexadecimal, CHAR callowed are all alphanumeric chars + '0' - '9'

							if ((cChar >= 'A' && cChar <= 'F')
								|| (cChar >= 'a' && cChar <= 'f')
								|| (cChar >= bc.MinValue && cChar <= '9') )
							{
								isInCharLimit = true;
							}
						}
						else if ( cChar >= bc.MinValue && cChar <= bc.MaxValue )
						{
							isInCharLimit = true;
						}



						if (isInCharLimit)
						{
							isCharAdded = bc.AddChar( cChar, ref nBeginningOfCharPos, ref nCursor );

							if (isCharAdded)
							{
								// no need to look for this char in the next char because the
								// contents of char is shifted while adding char.
								break;
							}
						}
						else
						{
							// The first fixed position whose limits reject the character stops the
							// search, so later fixed chars are never tried.
							isCharAdded = false;
							break;
						}
					}
				}
				else
				{
					// if the last characters are full, don't do anything
					if (IsFull == false)
					{
						// add a new char of variable length
						VariableEditableChar bc = getNewVariableChar();

						if (bc != null)
						{
							// calculate the position of the new char to be added into the groupe of char

							int nCharPos = 0;

							// get the position where the char needs to be inserted
							int nBeginCharGroup = nBeginningOfCharPos;
							// This counts how many existing chars lie between the group start and
							// the cursor, capped at the list length, to find the insertion index.
							for (; nBeginCharGroup < nCursor && nCharPos < this.charList.Count; nCharPos++, nBeginCharGroup++)
							{
								// do nothing, just iterating
							}

							// check if there is a custom char mask, if so use it.
							char cCharMask = '*'; // wild card by default
							if ( maskForThisGroup.Length > 0)
							{
								// The mask char for the new position is taken from the parsed
								// mask, offset by the index after '['.
								cCharMask = maskForThisGroup[nCharPos + maskStartIndex];
							}

							BaseChar bcMask = bc;
							BaseCharGroup.SetCharLimits( ref bcMask, cCharMask);

							bool isInCharLimit = false;

							// check the charlimit.

							if (bcMask.MaxValue == 'F')
							{
								// if the maxvalue is F, it is an hexadecimal, CHAR callowed are all alphanumeric chars + '0' - '9'

								if ((cChar >= 'A' && cChar <= 'F')
									|| (cChar >= 'a' && cChar <= 'f')
									|| (cChar >= bcMask.MinValue && cChar <= '9') )
								{
									isInCharLimit = true;
								}
							}
							else if ( cChar >= bcMask.MinValue && cChar <= bcMask.MaxValue )
							{
								isInCharLimit = true;
							}


							if ( isInCharLimit )
							{
								isCharAdded = bc.AddChar( cChar, ref nBeginCharGroup, ref nCursor );

								if (isCharAdded)
								{
									if (nCharPos < this.charList.Count)
									{
										charList.Insert(nCharPos, bc);
									}
									else
									{
										charList.Add(bc);
									}

									nCharCountDelta++;
								}
								else
								{
									isCharAdded = false;
								}
							}
						}
					}
					else
					{
						// if the last char are the last
						
						// check if we reached the last char in the current editable group, if so 
						// move on to the next instead of doing nothing

						if ( (nCursor - nBeginningOfCharPos) != GetNumberOfChar() )
						{
							isCharAdded = false;
						}
						else
						{
							// adjust the cursor to the next char group
							this.setCursorToNextCharGroup(ref nBeginningOfCharPos);
							nCursor = nBeginningOfCharPos;
						}
					}
				}
			}
			else
			{
				setCursorToNextCharGroup(ref nBeginningOfCharPos);
			}
	
			return isCharAdded;
		}

		private static VariableEditableChar getNewVariableChar()
		{
			VariableEditableChar bc = new VariableEditableChar();		
			return bc;
		}
	
		public override bool IsJumpingChar(ref bool bIsJumpingChar, ref int nBeginCharGroup,
			int nCursor, char cCharCode)
		{
			// move ptr to next group
			setCursorToNextCharGroup(ref nBeginCharGroup);

			return false;
		}

		public override bool ParseMaskString(string strMaskString, ref int nCharCountDelta)
		{
			int i = 0;
			bool bParseSucceed = true;

			this.defaultValueString = string.Empty;

			string maskStringAdaptedForRegionalOptions = BaseCharGroup.GetAdaptedMaskForRegionalOptions(strMaskString);
			char[] maskString = maskStringAdaptedForRegionalOptions.ToCharArray();

			this.maskForThisGroup = maskStringAdaptedForRegionalOptions;

			// This check comes after the regional adaptation call, so that call receives the null
			// or empty mask first. An empty mask leaves a max of -1 and fails the parse.
			if (strMaskString == null || strMaskString.Length == 0)
			{
				this.MaxNumberOfChars = -1;
				return false;
			}

			// If no default value, pass
			char c = maskString[i];
			// An optional leading 'D' introduces a default value that runs up to '['. A backslash
			// takes the next char literally, and a trailing backslash fails the parse.
			if ('D' == maskString[i])
			{
				i++;

				for (; i < maskString.Length && maskString[i] != '['; i++)
				{
					if ( maskString[i] == '\\')
					{
						// escape characters
						i ++;
						if (i >= maskString.Length)
						{
							bParseSucceed = false;
							break; 
						}
					}

					defaultValueString = defaultValueString + maskString[i].ToString();
				}
			}

			// get the CharLimit ([#-W]) with # the minvalue and W the maxvalue
			if (i >= maskString.Length)
			{
				return false;
			}
			c = maskString[i];
			if (maskString[i] == '[')
			{
				// the next char is the begin of char limit
				i++;

				// set the starting index so that the custom char mask knows
				// at which char begins the masking

				this.maskStartIndex = i;

				// char is fixed
				for (; i < strMaskString.Length && maskString[i] != ']'; i++)
				{
					c = maskString[i];
					switch (c)
					{
						case 'F':
						case 'b':
						case '9':
						case 'h':
						case 'o':
							{
								// Fixed kinds are created at parse time with '0' as their
								// placeholder content, and each one adds to the char count delta.
								FixedEditableChar fixedChar = new FixedEditableChar();
								BaseChar bc = fixedChar;
								BaseCharGroup.SetCharLimits( ref bc, c);

								int defaultPos = 0;
								fixedChar.AddChar('0', ref defaultPos, ref defaultPos);

								this.charList.Add(fixedChar);
								nCharCountDelta++;
								this.IncrementMaxNumberOfChars();

								break;
							}

						case '*':
						case 'B':
						case '#':
						case 'H':
						case 'O':
						case 's':
							// no need to create the characters, because they are dynamically created
							// when a char is added in the char group

							this.IncrementMaxNumberOfChars();

							break;

						default:
							bParseSucceed = false;
							break;
					}

					if (!bParseSucceed)
					{
						break;
					}
				}
			}
			else
			{	
				bParseSucceed = false;
			}

			return bParseSucceed;
		}

		public override bool GetClosestEditableCharPos(ref int nBeginningOfCharPos,
			ref int nCursor,
			bool searchForward)
		{
			bool isEditableChar = false;

			//	Check if current char is editable, if not need to pass to next char
			if(isWithinSelection(nBeginningOfCharPos, nCursor, nCursor, false, searchForward) == true)
			{
				// If within selection, current position is editable
				isEditableChar = true;
			}
			else
			{
				// set the position to the next char group
				this.setCursorToNextCharGroup(ref nBeginningOfCharPos, searchForward);
			}

			return isEditableChar;
		}

		public override bool GetClosestEditableCharPos(ref int nBeginningOfCharPos,						
			ref int nCursor )
		{
			return GetClosestEditableCharPos(ref nBeginningOfCharPos, ref nCursor, true );

		}

		public override bool SetSelectionState(ref int nBeginningOfCharGroup,
			ref int nCursor,
			ref int nSelectionStart,
			ref int nSelectionEnd,
			ref bool bCursorInSameGroup)
		{
			bool foundCharToSelect = false;

			// find the char group containing the editable part
			if(isWithinSelection(nBeginningOfCharGroup,
				nCursor,
				nCursor,
				true,
				true) == true)
			{
				// selection is a fixed position
				if(isFixedLengthChar(nBeginningOfCharGroup, nCursor) == true)
				{
					nSelectionStart = nCursor;
					nSelectionEnd = nCursor+1;

					foundCharToSelect = true;

					bCursorInSameGroup = true;				
				}
				else 
					if (this.IsFull && nCursor == nBeginningOfCharGroup + this.GetNumberOfChar())
				{
					// set selection at the beginning of next group

					this.setCursorToNextCharGroup(ref nBeginningOfCharGroup);
					nCursor = nBeginningOfCharGroup;
					
					bCursorInSameGroup = false;

				} // if last char of group
				else
					if (bCursorInSameGroup)
				{
					// move position of selection to the end of the selectable part
					nSelectionStart = nCursor;
					nSelectionEnd = nCursor;

					foundCharToSelect = true;
				} 
				else
				{
					// find the variable char in the group
					GetCharGroupSelectedRange(ref nBeginningOfCharGroup, 
						ref nSelectionStart, 
						ref nSelectionEnd);

					bCursorInSameGroup = true;
					foundCharToSelect = true;

					nCursor = nSelectionStart;
				}
				
			} // if selectable char group
			else
			{
				setCursorToNextCharGroup(ref nBeginningOfCharGroup);
			}

			return foundCharToSelect;
		}

		public override string ToString()
		{
			// override ToString so that we get a string representing a mask value
			string temp = String.Format("***EditCharGroup***: \r\n\tNb of Char: {0}|{1}\r\n\tIsEditable: {2}\r\n\tDefaultValue: {3}\r\n\tCharList: ",
				this.GetNumberOfChar().ToString(),
				this.MaxNumberOfChars.ToString(),				
				this.bIsEditable.ToString(),
				this.defaultValueString);

			foreach(BaseChar bc in this.charList)
			{
				temp = temp + "\r\n\t\t" + bc.ToString();
			}

			return temp;
		}

		#endregion // internal members - methods

		#region public members - properties

		public string DefaultValue 
		{			
			get { return defaultValueString;}
			set { defaultValueString = value; }
		}

		#endregion // public members - properties
	}
}
