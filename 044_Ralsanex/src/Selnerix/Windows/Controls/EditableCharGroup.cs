using System;

namespace Ralsanex.Selnerix.Windows.Controls
{
    /// <summary>
    /// A run of characters the user types into, written in a mask as an optional default value
    /// "D..." followed by "[...]": each fixed kind ('9', 'b', 'o', 'h', 'F') is a slot created at
    /// parse time holding '0'; each variable kind ('#', 'B', 'O', 'H', '*', 's') only raises the
    /// maximum length, its character being created when typed.
    /// </summary>
    internal class EditableCharGroup : BaseCharGroup
    {
        private string defaultValueString = String.Empty;
        private string maskForThisGroup = String.Empty;
        /// <summary> Index in maskForThisGroup of the first character after '['. </summary>
        private int maskStartIndex = 1;

        public EditableCharGroup()
        {
            bIsEditable = true;
        }

        /// <summary>
        /// Removes the selected variable characters (fixed slots go back to '0'); returns whether
        /// the selection touched this group. The group start moves past the group.
        /// </summary>
        public override Boolean DeleteCharGroupCharacters(ref int nBeginningOfCharGroup, ref int nCharCountDelta, int nStartSelection, int nEndSelection, Boolean bSetToDefault)
        {
            Boolean wasWithinSelection = false;
            int nBeginningOfCharPos = nBeginningOfCharGroup;
            setCursorToNextCharGroup(ref nBeginningOfCharGroup);

            if (isWithinSelection(nBeginningOfCharPos, nStartSelection, nEndSelection, false, true))
            {
                wasWithinSelection = true;
                int i = 0;
                while (i < charList.Count)
                {
                    // A removed char leaves its index to the next one.
                    if (((BaseChar)charList[i]).DeleteChar(ref nBeginningOfCharPos, nStartSelection, nEndSelection))
                    {
                        deleteChar(i);
                        nCharCountDelta--;
                    }
                    else
                    {
                        i++;
                    }
                }
                if (bSetToDefault)
                {
                    SetToDefault(ref nBeginningOfCharGroup, ref nCharCountDelta, false);
                }
            }
            return wasWithinSelection;
        }

        /// <summary>
        /// Fills the group with the default value when it is empty, or, when forced, after
        /// clearing it.
        /// </summary>
        public override void SetToDefault(ref int nBeginCharGroup, ref int nCharCountDelta, Boolean bForceDefault)
        {
            if (bForceDefault)
            {
                DeleteCharGroupCharacters(ref nBeginCharGroup, ref nCharCountDelta);
            }
            if (GetNumberOfChar() <= 0 || (isFixedLengthChar(nBeginCharGroup, nBeginCharGroup) && bForceDefault))
            {
                // Added last char first at the same position, so each pushes the others right.
                int nCurrentCharPos = nBeginCharGroup;
                for (int i = defaultValueString.Length - 1; i >= 0; i--)
                {
                    AddCharAt(defaultValueString[i], ref nBeginCharGroup, ref nCurrentCharPos, ref nCharCountDelta);
                }
            }
        }

        /// <summary>
        /// Types cChar at nCursor when the cursor is in this group and the char is within the
        /// limits of its slot: a fixed slot is overwritten, a variable char is inserted unless the
        /// group is full. At the end of a full group the cursor moves to the next group.
        /// </summary>
        public override Boolean AddCharAt(char cChar, ref int nBeginningOfCharPos, ref int nCursor, ref int nCharCountDelta)
        {
            Boolean isCharAdded = false;

            if (!isWithinSelection(nBeginningOfCharPos, nCursor, nCursor, true, true))
            {
                setCursorToNextCharGroup(ref nBeginningOfCharPos);
                return false;
            }

            if (isFixedLengthChar(nBeginningOfCharPos, nBeginningOfCharPos))
            {
                for (int k = 0; k < GetNumberOfChar(); k++)
                {
                    BaseChar bc = (BaseChar)charList[k];
                    // The first slot whose limits refuse the char ends the search.
                    if (!IsInCharLimit(bc, cChar))
                    {
                        break;
                    }
                    isCharAdded = bc.AddChar(cChar, ref nBeginningOfCharPos, ref nCursor);
                    if (isCharAdded)
                    {
                        break;
                    }
                }
            }
            else if (!IsFull)
            {
                VariableEditableChar bc = new VariableEditableChar();
                // Index of the new char: the chars between the group start and the cursor.
                int nCharPos = 0;
                int nBeginCharGroup = nBeginningOfCharPos;
                for (; nBeginCharGroup < nCursor && nCharPos < charList.Count; nCharPos++, nBeginCharGroup++)
                {
                }

                char cCharMask = PARSE_VARIABLE_LENGTH_CHAR;
                if (maskForThisGroup.Length > 0)
                {
                    cCharMask = maskForThisGroup[nCharPos + maskStartIndex];
                }
                BaseChar bcMask = bc;
                SetCharLimits(ref bcMask, cCharMask);

                if (IsInCharLimit(bcMask, cChar))
                {
                    isCharAdded = bc.AddChar(cChar, ref nBeginCharGroup, ref nCursor);
                    if (isCharAdded)
                    {
                        charList.Insert(nCharPos, bc);
                        nCharCountDelta++;
                    }
                }
            }
            else if ((nCursor - nBeginningOfCharPos) == GetNumberOfChar())
            {
                setCursorToNextCharGroup(ref nBeginningOfCharPos);
                nCursor = nBeginningOfCharPos;
            }
            return isCharAdded;
        }

        /// <summary>
        /// A limit of 'F' is hexadecimal: digits from the minimum and 'A'..'F' in either case.
        /// </summary>
        private static Boolean IsInCharLimit(BaseChar bc, char cChar)
        {
            if (bc.MaxValue == PARSE_FIXED_LENGTH_CHAR)
            {
                return (cChar >= 'A' && cChar <= 'F') || (cChar >= 'a' && cChar <= 'f') || (cChar >= bc.MinValue && cChar <= '9');
            }
            return cChar >= bc.MinValue && cChar <= bc.MaxValue;
        }

        /// <summary>
        /// An editable group has no jumping chars: the group start only moves past it.
        /// </summary>
        public override Boolean IsJumpingChar(ref Boolean bIsJumpingChar, ref int nBeginCharGroup, int nCursor, char cCharCode)
        {
            setCursorToNextCharGroup(ref nBeginCharGroup);
            return false;
        }

        /// <summary>
        /// Parses "D&lt;default&gt;[&lt;kinds&gt;]" ("\" escapes a default char); an empty mask gives an
        /// unlimited free-form group and returns false.
        /// </summary>
        public override Boolean ParseMaskString(string strMaskString, ref int nCharCountDelta)
        {
            int i = 0;
            Boolean bParseSucceed = true;
            defaultValueString = String.Empty;

            if (strMaskString == null || strMaskString.Length == 0)
            {
                MaxNumberOfChars = -1;
                return false;
            }
            string maskAdapted = GetAdaptedMaskForRegionalOptions(strMaskString);
            char[] maskString = maskAdapted.ToCharArray();
            maskForThisGroup = maskAdapted;

            if (maskString[i] == PARSE_DEFAULT_VALUE_IDENTIFIER)
            {
                for (i++; i < maskString.Length && maskString[i] != PARSE_BEGIN_EDITABLE_CHAR_GROUP; i++)
                {
                    if (maskString[i] == PARSE_ESCAPE_CHARACTER)
                    {
                        i++;
                        if (i >= maskString.Length)
                        {
                            return false;
                        }
                    }
                    defaultValueString += maskString[i].ToString();
                }
            }

            if (i >= maskString.Length || maskString[i] != PARSE_BEGIN_EDITABLE_CHAR_GROUP)
            {
                return false;
            }
            i++;
            maskStartIndex = i;
            for (; i < maskString.Length && maskString[i] != PARSE_END_EDITABLE_CHAR_GROUP && bParseSucceed; i++)
            {
                char c = maskString[i];
                switch (c)
                {
                    case PARSE_FIXED_LENGTH_CHAR:
                    case PARSE_NUMBER_BINARY_FIXED_LEN:
                    case PARSE_NUMBER_DECIMAL_FIXED_LEN:
                    case PARSE_NUMBER_HEXADECIMAL_FIXED_LEN:
                    case PARSE_NUMBER_OCTAL_FIXED_LEN:
                        {
                            FixedEditableChar fixedChar = new FixedEditableChar();
                            BaseChar bc = fixedChar;
                            SetCharLimits(ref bc, c);
                            charList.Add(fixedChar);
                            nCharCountDelta++;
                            IncrementMaxNumberOfChars();
                            break;
                        }
                    case PARSE_VARIABLE_LENGTH_CHAR:
                    case PARSE_NUMBER_BINARY_VAR_LEN:
                    case PARSE_NUMBER_DECIMAL_VAR_LEN:
                    case PARSE_NUMBER_HEXADECIMAL_VAR_LEN:
                    case PARSE_NUMBER_OCTAL_VAR_LEN:
                    case PARSE_SIGN_INDICATOR_VAR_LEN:
                        IncrementMaxNumberOfChars();
                        break;
                    default:
                        bParseSucceed = false;
                        break;
                }
            }
            return bParseSucceed;
        }

        /// <summary>
        /// True when the cursor is in this group; otherwise the group start moves past it in the
        /// search direction.
        /// </summary>
        public override Boolean GetClosestEditableCharPos(ref int nBeginningOfCharPos, ref int nCursor, Boolean searchForward)
        {
            if (isWithinSelection(nBeginningOfCharPos, nCursor, nCursor, false, searchForward))
            {
                return true;
            }
            setCursorToNextCharGroup(ref nBeginningOfCharPos, searchForward);
            return false;
        }

        public override Boolean GetClosestEditableCharPos(ref int nBeginningOfCharPos, ref int nCursor)
        {
            return GetClosestEditableCharPos(ref nBeginningOfCharPos, ref nCursor, true);
        }

        /// <summary>
        /// Selects the fixed slot under the cursor; for a variable run, keeps an empty selection
        /// at the cursor while it stays in the group, selects the whole run when it enters it, and
        /// moves on to the next group from the end of a full run.
        /// </summary>
        public override Boolean SetSelectionState(ref int nBeginningOfCharGroup, ref int nCursor, ref int nSelectionStart, ref int nSelectionEnd, ref Boolean bCursorInSameGroup)
        {
            if (!isWithinSelection(nBeginningOfCharGroup, nCursor, nCursor, true, true))
            {
                setCursorToNextCharGroup(ref nBeginningOfCharGroup);
                return false;
            }
            if (isFixedLengthChar(nBeginningOfCharGroup, nCursor))
            {
                nSelectionStart = nCursor;
                nSelectionEnd = nCursor + 1;
                bCursorInSameGroup = true;
                return true;
            }
            if (IsFull && nCursor == nBeginningOfCharGroup + GetNumberOfChar())
            {
                setCursorToNextCharGroup(ref nBeginningOfCharGroup);
                nCursor = nBeginningOfCharGroup;
                bCursorInSameGroup = false;
                return false;
            }
            if (bCursorInSameGroup)
            {
                nSelectionStart = nCursor;
                nSelectionEnd = nCursor;
                return true;
            }
            GetCharGroupSelectedRange(ref nBeginningOfCharGroup, ref nSelectionStart, ref nSelectionEnd);
            bCursorInSameGroup = true;
            nCursor = nSelectionStart;
            return true;
        }
    }
}
