/*
 * Represents a fixed run of literal mask characters that the user cannot type into. Most editing
 * and cursor requests that reach it just hand the group start to setCursorToNextCharGroup so the
 * caller moves on. ParseMaskString has to run first: it fills charList with the literals and sets
 * the jumping characters and the auto-jump flag. AddCharAt, IsJumpingChar,
 * GetClosestEditableCharPos and SetSelectionState then read those values. Typing a jumping
 * character while the cursor is inside the group skips past it; any other character is refused.
 */
using System;

namespace Ralsanex.Selnerix.Windows.Controls
{
        internal class NonEditableCharGroup : BaseCharGroup
        {
            /// <summary>
            /// Set only by an 'A' prefix in the mask; when true, GetClosestEditableCharPos and
            /// SetSelectionState push a cursor that is inside the group out of it instead of
            /// leaving it there.
            /// </summary>
            private bool   autoJumpEnabled                                                             = false;
                        /// <summary>
                        /// Characters that, typed inside this group, move the cursor past it;
                        /// ParseMaskString fills them from the 'J' section or, when there is none,
                        /// from the first literal character.
                        /// </summary>
                        private string   strJumpingChars                                                           = String.Empty;
            #region Constructors and Destructors

            public NonEditableCharGroup()
            {
            }

            public NonEditableCharGroup(NonEditableCharGroup original)
            {

            }

            #endregion
            #region Overridden methods

            public override Boolean DeleteCharGroupCharacters(ref int nBeginningOfCharGroup, ref int nCharCountDelta, int nStartSelection, int nEndSelection, Boolean bSetToDefault)
            {
                // Literal characters are never removed: the selection arguments and bSetToDefault
                // are ignored, nCharCountDelta is left as it is, and false is returned after the
                // group start is moved on.
                setCursorToNextCharGroup(ref nBeginningOfCharGroup, true);
                return false;
            }

            public override Boolean DeleteCharGroupCharacters(ref int nBeginCharGroup, ref int nCharCountDelta)
            {
                // The shorter overloads fill in start 0, end -1 and no reset, none of which this
                // group uses.
                return DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta, 0, -1, false);
            }

            public override Boolean DeleteCharGroupCharacters(ref int nBeginCharGroup, ref int nCharCountDelta, int nStartSelection)
            {
                return DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta, nStartSelection, -1, false);
            }

            public override Boolean DeleteCharGroupCharacters(ref int nBeginCharGroup, ref int nCharCountDelta, int nStartSelection, int nEndSelection)
            {
                return DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta, nStartSelection, nEndSelection, false);
            }

            /// <summary>
            /// Leaves both refs unchanged whatever bForceDefault is.
            /// </summary>
            public override void SetToDefault(ref int nBeginCharGroup, ref int nCharCountDelta, Boolean bForceDefault)
            {

            }

            public override void SetToDefault(ref int nBeginCharGroup, ref int nCharCountDelta)
            {
                SetToDefault(ref nBeginCharGroup, ref nCharCountDelta, false);
            }

            public override Boolean AddCharAt(char cChar, ref int nBeginningOfCharPos, ref int nCursor, ref int nCharCountDelta)
            {
                Boolean bAddCharReturnValue = false;

                // With the cursor inside this group only a jumping character is accepted; the
                // group start and the cursor then both land where setCursorToNextCharGroup leaves
                // the start, and true is returned.
                if (isWithinSelection(nBeginningOfCharPos, nCursor, nCursor, false, false))
                {
                    if (JumpingChars.IndexOf(cChar) != -1)
                    {
                        setCursorToNextCharGroup(ref nBeginningOfCharPos, true);
                        nCursor = nBeginningOfCharPos;
                        bAddCharReturnValue = true;
                    }
                    else
                    {
                        // Any other character is refused in place and the cursor stays where it
                        // was.
                        bAddCharReturnValue = false;
                    }
                }
                else
                {
                    // With the cursor outside the group, the start is moved on and false is
                    // returned without looking at the character.
                    setCursorToNextCharGroup(ref nBeginningOfCharPos, true);
                }
                return bAddCharReturnValue;
            }

            public override Boolean IsJumpingChar(ref Boolean bIsJumpingChar, ref int nBeginCharGroup, int nCursor, char cCharCode)
            {
                Boolean bIsJumpingCharReturn = false;
                // Returns true and sets bIsJumpingChar only for a jumping character. Any other
                // character moves nBeginCharGroup on and leaves bIsJumpingChar as the caller set
                // it; nCursor is not read.
                if (strJumpingChars.IndexOf(cCharCode) < 0)
                {
                    //JumpToNextCharGroup
                    setCursorToNextCharGroup(ref nBeginCharGroup, true);
                }
                else
                {
                    bIsJumpingCharReturn = true;
                    bIsJumpingChar = true;
                }
                return bIsJumpingCharReturn;
            }

            /// <summary>
            /// Mask grammar, read left to right: an optional 'A' with an optional '0' or '1'
            /// (auto-jump is off only for '0'), then an optional 'J' followed by jumping characters
            /// up to '(' or 'A', then the literals between '(' and ')'. A backslash makes the next
            /// character literal. For example, if regional adaptation leaves "A1J.(-)" unchanged,
            /// auto-jump turns on, the jumping characters hold the current culture's decimal
            /// separator, one NonEditableChar('-') is added and nCharCountDelta rises by one.
            /// </summary>
            public override Boolean ParseMaskString(string strMaskString, ref int nCharCountDelta)
            {
                int nCursor = 0;
                Boolean parsedCorrectly = true;
                string strMaskAdapted = GetAdaptedMaskForRegionalOptions(strMaskString); 
                char[] charMaskString = strMaskAdapted.ToCharArray();

                // Verify input parameters		
                if ((strMaskString == null) || (strMaskString.Length == 0))
                    return false;
                // The jumping characters are rebuilt on every parse, while autoJumpEnabled keeps
                // its previous value unless the mask starts with 'A'.
                strJumpingChars = string.Empty;

                //Check jumping char group params
                char charTemp            = charMaskString[nCursor];
                 if('A' == charTemp)
                 {
                     nCursor++;
                     charTemp = (nCursor < charMaskString.Length) ? charMaskString[nCursor] : '\0';
                     // Any character after 'A' other than '0' turns auto-jump on, but only a '0'
                     // or '1' is consumed, so "AJ..." enables it and still parses the 'J' section.
                     autoJumpEnabled = (charTemp != '0')? true: false;
                     if(charTemp == '0' || charTemp == '1')
                     {
                         nCursor++;
                     }
                 }
                charTemp            = (nCursor < charMaskString.Length) ? charMaskString[nCursor] : '\0';
                if ('J' == charTemp)
                {
                    nCursor++;
                    // Stops at '(' or at an 'A'; the terminator is not added and is left for the
                    // next section.
                    for (; (nCursor < charMaskString.Length) && ((charMaskString[nCursor]!='(') && (charMaskString[nCursor]!='A')); nCursor++)
                    {
                        charTemp = charMaskString[nCursor];
                        //we must adapt the jump chars if the decimal symbol changes
                        if (charTemp == '.')
                        {
                            // Formats 1.1 with the current culture and takes the second character,
                            // the decimal separator, so a '.' in the mask follows regional
                            // settings ("1,1" gives ',').
                            string dummy = string.Format("{0:0.0}", 1.1);
                            charTemp = dummy[1];
                        }
                        // Handle the literal character
                        if (charTemp == '\\')
                        {
                            nCursor++;
                            if (nCursor >= charMaskString.Length)
                                break;
                            charTemp = charMaskString[nCursor];
                        }

                        //Add Char
                        strJumpingChars += charTemp.ToString();
                    }
                }

                //character group is hard-coded
                charTemp = (nCursor < charMaskString.Length) ? charMaskString[nCursor] : '\0';
                // Without a '(' at this point the parse fails, even if jumping characters were
                // read.
                if (charTemp == '(')
                {
                    nCursor++;
                    // Reads up to ')' or to the end of the mask; each character read becomes one
                    // NonEditableChar and counts once in nCharCountDelta and once in the maximum
                    // length.
                    for (; (nCursor < charMaskString.Length) && ((charTemp = charMaskString[nCursor]) != ')'); nCursor++)
                    {
                        // Handle the literal character
                        if (charTemp == '\\')
                        {
                            nCursor++;
                            if (nCursor >= strMaskString.Length)
                            {
                                // A backslash with nothing after it fails the parse and stops
                                // reading.
                                parsedCorrectly = false;
                                break;
                            }
                            charTemp = charMaskString[nCursor];
                        }

                        // With no 'J' section, only the first literal becomes a jumping character,
                        // because the list is no longer empty after it; "(-/)" gives jumping
                        // characters "-" and two literals.
                        if (strJumpingChars.Length == 0)//No jumping char defined take them from the field chars
                        {
                            strJumpingChars += charTemp.ToString();
                        }
                        charList.Add(new NonEditableChar(charTemp));
                        nCharCountDelta = nCharCountDelta + 1;
                        IncrementMaxNumberOfChars();
                    }
                }
                else
                {
                    parsedCorrectly = false;
                }

                return parsedCorrectly;
            }

            public override Boolean GetClosestEditableCharPos(ref int nBeginningOfCharPos, ref int nCursor, Boolean searchForward)
            {
                Boolean bOk = false;
                // Every path returns false. When searching backward with the cursor inside the
                // group and auto-jump on, the cursor is also put one position before the new group
                // start; in all other cases only the start moves.
                if (isWithinSelection(nBeginningOfCharPos, nCursor, nCursor, false, searchForward) && autoJumpEnabled)
                {
                    setCursorToNextCharGroup(ref nBeginningOfCharPos, searchForward);
                    if (!searchForward)
                    {
                        nCursor = nBeginningOfCharPos - 1;
                    }
                }
                else
                {
                    setCursorToNextCharGroup(ref nBeginningOfCharPos, searchForward);
                }
                return bOk;
            }

            public override Boolean GetClosestEditableCharPos(ref int nBeginningOfCharPos, ref int nCursor)
            {
                // Defaults to searching forward.
                return GetClosestEditableCharPos(ref nBeginningOfCharPos, ref nCursor, true);
            }
            #endregion
            


            /// <summary>
            /// Returns true only when the cursor is inside the group and auto-jump is off, with the
            /// selection collapsed onto the cursor. With auto-jump on, the cursor and selection
            /// collapse onto the next group start and false is returned. Outside the group only the
            /// start moves, and bCursorInSameGroup is never written.
            /// </summary>
            public override Boolean SetSelectionState(ref int nBeginningOfCharGroup, ref int nCursor, ref int nSelectionStart, ref int nSelectionEnd, ref Boolean bCursorInSameGroup)
            {
                Boolean bOk = false;


                    if (isWithinSelection(nBeginningOfCharGroup, nCursor, nCursor, true, true)) // Cursor within char group
                    {
                        if (!autoJumpEnabled)
                        {
                            nSelectionStart = nCursor;
                            nSelectionEnd   = nCursor;
                            bOk = true;
                        }
                        else
                        {
                            setCursorToNextCharGroup(ref nBeginningOfCharGroup, true);
                            nSelectionStart = nBeginningOfCharGroup;
                            nSelectionEnd   = nBeginningOfCharGroup;
                            nCursor         = nBeginningOfCharGroup;
                        }
                    }
                    else
                    {
                        setCursorToNextCharGroup(ref nBeginningOfCharGroup, true);
                    }
                
                return bOk;
            }


    
            #region Properties
            public string JumpingChars
            {
                get 
                {
                    return strJumpingChars; 
                }
                set
                {
                    this.strJumpingChars = value;
                }
            }

            #endregion
            /// <summary>
            /// Multi-line debug dump: the character count and maximum, editability, the jumping
            /// characters, then each character's ToString on its own line.
            /// </summary>
            public override string ToString()
            {
                string strDebug = String.Format("***NonEditCharGroup***: "
                    +"\r\n\tNb of Char: {0}|{1}"
                    +"\r\n\tIsEditable: {2}"
                    +"\r\n\tJumpingChars: {3}"
                    +"\r\n\tCharList: ", this.GetNumberOfChar(),
                                             this.MaxNumberOfChars,
                                             this.bIsEditable,
                                             this.strJumpingChars);
                foreach (BaseChar bChar in charList)
                {
                    strDebug += "\r\n\t\t" + bChar.ToString();
                }
                return strDebug;

            }
        }
}
