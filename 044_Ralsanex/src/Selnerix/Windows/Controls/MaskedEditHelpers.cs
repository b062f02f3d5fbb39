using System;
using System.Collections;
using System.Text;

namespace Ralsanex.Selnerix.Windows.Controls
{
    /// <summary>
    /// A Character which can be edited and has a undefined length.
    /// </summary>
    /// <remarks>
    /// ... the visible length will be adjusted when a character is entered
    /// Type=AnyChar, CharFormat=Variable
    /// </remarks>
    internal class VariableEditableChar : BaseChar
    {
        /// <summary>
        /// The false passed to the base marks this character as not fixed length, so its group can
        /// grow.
        /// </summary>
        public VariableEditableChar(char character) : base(character, false)
        {
        }

        public VariableEditableChar() : this('\0')
        {
        }

        /// <summary>
        /// Copies only the character value.
        /// </summary>
        public VariableEditableChar(VariableEditableChar original)
            : base(original.CharacterValue)
        {
        }

        /// <summary>
        /// Creates an object of type VariableEditableChar. Performs a deep copy.
        /// </summary>
        public VariableEditableChar Clone()
        {
            VariableEditableChar newVariableEditableChar = new VariableEditableChar(this.CharacterValue);
            return newVariableEditableChar;
        }

        /// <summary>
        /// Returns true if the character lies within the selection, and moves past it.
        /// </summary>
        public override bool DeleteChar(ref int BeginningOfChar, int StartSelection, int EndSelection)
        {
            // Always steps past this single character, whether or not it was selected, so the
            // caller's position keeps pace with the text.
            bool bFound = false;
            if (BaseChar.IsWithinSelection(BeginningOfChar, StartSelection, EndSelection))
            {
                bFound = true;
            }
            ++BeginningOfChar;
            return bFound;
        }

        /// <summary>
        /// Sets the character value when the cursor is on it and advances the cursor.
        /// Returns true if the character was added.
        /// </summary>
        public override bool AddChar(char cChar, ref int BeginningOfChar, ref int nCursor)
        {
            bool bCharAdded = false;
            // Writes only when the cursor sits exactly on this character; otherwise the position
            // moves on one so the next character can be tried.
            if (BeginningOfChar == nCursor)
            {
                this.CharacterValue = cChar;
                ++nCursor;
                bCharAdded = true;
            }
            else
            {
                ++BeginningOfChar;
            }
            return bCharAdded;
        }

        public override string ToString()
        {
            return string.Format("FixedChar: Value: < {0} >, IsFixed: {1} ", this.CharacterValue, this.IsFixedLength);
        }
    }


    /// <summary>
    /// A group of Characters
    ///</summary>
    /// <remarks >
    /// This class manages groups of BaseChars; these groups can be fixed in length (if they are part of a
    /// fixed string), variable in length, editable or read-only. Editable groups like '[A-Z]' when instantiated
    /// will only contain one Char by default, and will grow (up to MaxNumberOfChars) when add chars are added to this group.
    /// A fixed-length char group instantiate itself with MaxNumberOfChars for this group.
    /// Non-editable groups are like a fixed group since their length cannot be modified.
    /// <para>
    /// Editable Fixed-Length CharGroups would be classlike '[A-Z]{10}' *aka* MaxNumberOfChars=10
    /// </para>
    /// <para>
    /// Editable Variable-Length CharGroups would be classlike '[A-Z]+' *aka* MaxNumberOfChars==-1
    /// </para>
    /// <para>
    /// Non-Editable Groups are classlike '(abc)' *akg* MaxNumberOfChars=3
    /// </para>
    /// <para>
    /// Fixed strings are non-editable variable length charGroups
    /// </para>
    ///</remarks>
    internal class BaseCharGroup
    {
        // this serves to denote a character which can be anything; ex AnyChar{9} could
        // set every value in this group of 9 to '\0'
        internal const char ANY_CHARACTER = '\0';

        // The char used to parse the default value of a char
        internal const char PARSE_DEFAULT_VALUE_IDENTIFIER                  = 'D';

        // The char used to parse a jumping character
        internal const char PARSE_JUMPING_CHAR_IDENTIFIER                   = 'J';

        // The char used to parse the number of repetition of a group of char
        internal const char PARSE_REPETITION_NB_IDENTIFIER                  = 'X';

        // the char used to parse an auto jumping character
        internal const char PARSE_AUTO_JUMPING_CHAR_IDENTIFIER              = 'A';

        // The char used to parse a variable length char
        internal const char PARSE_VARIABLE_LENGTH_CHAR                      = '*';

        // The char used to parse a fixed length char
        internal const char PARSE_FIXED_LENGTH_CHAR                         = 'F';

        // Private define for the escape character '\'
        internal const char PARSE_ESCAPE_CHARACTER                          = '\\';

        // Private define for the the begining of a non editable group '('
        internal const char PARSE_BEGIN_NON_EDITABLE_CHAR_GROUP             = '(';

        // Private define for the end of a non editable group ')'
        internal const char PARSE_END_NON_EDITABLE_CHAR_GROUP               = ')';

        // Private define for the begin of an editable group '['
        internal const char PARSE_BEGIN_EDITABLE_CHAR_GROUP                 = '[';

        // Private define for the end of an editable group ']'
        internal const char PARSE_END_EDITABLE_CHAR_GROUP                   = ']';

        // Private define for the begin of a pattern '{'
        internal const char PARSE_BEGIN_PATTERN                             = '{';

        // Private define for the end of a pattern '}'
        internal const char PARSE_END_PATTERN                               = '}';

        // Private define for the decimal separator '.'
        internal const char PARSE_DECIMAL_SEPARATOR                         = '.';

        // Private define for a fixed lengh number in decimal mode
        internal const char PARSE_NUMBER_DECIMAL_FIXED_LEN                  = '9';

        // Private define for a fixed lengh number in binary mode
        internal const char PARSE_NUMBER_BINARY_FIXED_LEN                   = 'b';

        // Private define for a fixed lengh number in octal mode
        internal const char PARSE_NUMBER_OCTAL_FIXED_LEN                    = 'o';

        // Private define for a fixed lengh number in hexadecimal mode
        internal const char PARSE_NUMBER_HEXADECIMAL_FIXED_LEN              = 'h';

        // Private define for a variable length number in decimal mode
        internal const char PARSE_NUMBER_DECIMAL_VAR_LEN                    = '#';

        // Private define for a variable length number in binary mode
        internal const char PARSE_NUMBER_BINARY_VAR_LEN                     = 'B';

        // Private define for a variable length number in octal mode
        internal const char PARSE_NUMBER_OCTAL_VAR_LEN                      = 'O';

        // Private define for a variable length number in hexadecimal mode
        internal const char PARSE_NUMBER_HEXADECIMAL_VAR_LEN                = 'H';

        // Private define for a sign indicator for variable length number
        internal const char PARSE_SIGN_INDICATOR_VAR_LEN                    = 's';

        // Accessors
        #region Accessors

        public bool IsEditable
        {
            get
            {
                return bIsEditable;
            }
        }

        #endregion

        public virtual bool GetClosestEditableCharPos(ref int BeginningOfCharGroup, ref int Cursor, bool nSearchForward)
        {
            return false;
        }

        public virtual bool GetClosestEditableCharPos(ref int BeginningOfCharGroup, ref int Cursor)
        {
            return false;
        }

        public virtual bool AddCharAt(char cChar, ref int BeginningOfCharPos, ref int Cursor, ref int CharCountDelta)
        {
            return false;
        }

        public virtual bool IsJumpingChar(ref bool bIsJumpingChar, ref int BeginCharGroup, int Cursor, char cCharCode)
        {
            return false;
        }


        // Deletes a character; if character deleted is fixed, setting Default to true will also reset
        // the value to the default char.
        public virtual bool DeleteCharGroupCharacters(
            ref int BeginningOfCharGroup,
            ref int CharCountDelta,
            int StartSelection,
            int EndSelection,
            bool bSetToDefault)
        {
            return false;
        }

        //per default, the values are
        //nSelectionBegin=0 and nSelectionEnd=last char position
        public virtual bool DeleteCharGroupCharacters(ref int BeginCharGroup, ref int CharCountDelta)
        {
            return DeleteCharGroupCharacters(ref BeginCharGroup, ref CharCountDelta, 0, -1, false);
        }

        //per default nSelectionEnd=last char position
        public virtual bool DeleteCharGroupCharacters(ref int BeginCharGroup, ref int CharCountDelta, int StartSelection)
        {
            return DeleteCharGroupCharacters(ref BeginCharGroup, ref CharCountDelta, StartSelection, -1, false);
        }

        public virtual bool DeleteCharGroupCharacters(
            ref int BeginCharGroup,
            ref int CharCountDelta,
            int StartSelection,
            int EndSelection)
        {
            return DeleteCharGroupCharacters(ref BeginCharGroup, ref CharCountDelta, StartSelection, EndSelection, false);
        }

        // Retrieves the number of Chars in this group
        public int GetNumberOfChar()
        {
            return charList.Count;
        }

        /// <summary>
        /// Replaces every unescaped '.' in the mask with the decimal separator of the current
        /// culture, so "99.99" becomes "99,99" under a comma culture; "\." stays a literal dot.
        /// </summary>
        internal static string GetAdaptedMaskForRegionalOptions(string MaskString)
        {
            bool bSkipCheck = false;
            char cAdaptedChar = '\0';
            char[] charArray = MaskString.ToCharArray();


            System.Text.StringBuilder It = new System.Text.StringBuilder();
            for (int i = 0; i < charArray.Length; ++i)
            {
                cAdaptedChar = charArray[i];
                if ((charArray[i] == PARSE_DECIMAL_SEPARATOR) && (bSkipCheck == false))
                {
                    // Formatting 1.1 as "0.0" always gives digit, separator, digit, so index 1
                    // holds the culture's separator.
                    string testStr = String.Format("{0:0.0}", 1.1);
                    cAdaptedChar = testStr[1];
                }
                // The escape only protects the single character after it, so the flag is cleared
                // on every pass before it can be set again.
                bool bWasSkipping = bSkipCheck;
                bSkipCheck = false;
                if ((charArray[i] == PARSE_ESCAPE_CHARACTER) && (bWasSkipping == false))
                {
                    bSkipCheck = true;
                }
                It.Append(cAdaptedChar);
            }
            return It.ToString();
        }

        //Main parser
        public virtual bool ParseMaskString(string strMaskString, ref int CharCountDelta)
        {
            return false;
        }

        /// <summary>
        /// Loop starts at BeginningOfChar used as a list index; IsChar receives the loop index by
        /// reference and may move it.
        /// </summary>
        public bool FindChar(ref int BeginningOfChar, ref int Cursor, char cChar)
        {
            bool bFound = false;
            for (int i = BeginningOfChar; i < charList.Count; ++i)
            {
                BaseChar tmp = charList[i] as BaseChar;
                if (tmp.IsChar(ref i, ref Cursor, cChar))
                {
                    bFound = true;
                    break;
                }
            }
            return bFound;
        }

        /// <summary>
        /// A fixed-length character at the group start gives a one-character selection; otherwise
        /// the selection covers the whole group. Either way beginningOfCharGroup ends on the next
        /// group.
        /// </summary>
        public bool GetCharGroupSelectedRange(ref int beginningOfCharGroup, ref int startSel, ref int endSel)
        {
            startSel = beginningOfCharGroup;
            if (isFixedLengthChar(beginningOfCharGroup, beginningOfCharGroup))
            {
                endSel = startSel + 1;
                setCursorToNextCharGroup(ref beginningOfCharGroup);
            }
            else
            {
                setCursorToNextCharGroup(ref beginningOfCharGroup);
                endSel = beginningOfCharGroup;
            }
            return true;
        }

        public string GetString()
        {
            System.Text.StringBuilder Value = new System.Text.StringBuilder();
            foreach (BaseChar c in charList)
            {
                Value.Append(c.CharacterValue);
            }
            return Value.ToString();
        }

        public virtual void SetToDefault(ref int BeginningOfCharGroup, ref int CharCountDelta, bool ForceDefault)
        {
        }

        public virtual void SetToDefault(ref int BeginningOfCharGroup, ref int CharCountDelta)
        {
            SetToDefault(ref BeginningOfCharGroup, ref CharCountDelta, false);
        }

        #region Protected Members
        // Private Internal
        // This method returns true if the char group is within the selection.
        protected bool isWithinSelection(int BeginningOfCharGroup, int StartSelection, int EndSelection, bool bIncludeFirstUsableSpace, bool SearchForward)
        {
            bool bFound = false;

            int scaleStartSel = BeginningOfCharGroup;
            int scaleEndSel = BeginningOfCharGroup;
            if (SearchForward)
            {
                setCursorToNextCharGroup(ref scaleStartSel, SearchForward);
                // Unless the first free slot counts, or the first character is fixed length, the
                // end is pulled back by one so a cursor just past the group lies outside it.
                // Example: group at 4 with 3 chars gives 7, reduced to 6.
                if (bIncludeFirstUsableSpace == false || isFixedLengthChar(scaleEndSel, scaleEndSel))
                {
                    scaleStartSel--;
                }
            }
            else
            {
                setCursorToNextCharGroup(ref scaleEndSel, SearchForward);
            }

            if (StartSelection <= scaleStartSel)
            {
                // A collapsed selection (caret) at or past the group start also counts as inside.
                if (scaleEndSel < EndSelection
                    || (StartSelection == EndSelection
                    && StartSelection >= scaleEndSel)
                    || -1 == EndSelection)
                {
                    bFound = true;
                }
            }
            return bFound;
        }

        /// <summary>
        /// Groups with MaxNumberOfChars of -1 are variable length and never full.
        /// </summary>
        protected bool IsFull
        {
            get
            {
                return (GetNumberOfChar() >= MaxNumberOfChars && false == (MaxNumberOfChars == -1));
            }
        }

        /// <summary>
        /// Cursor is absolute; it is converted to an index inside this group, and any position
        /// outside the group reports not fixed.
        /// </summary>
        protected bool isFixedLengthChar(int BeginningOfCharGroup, int Cursor)
        {
            bool bIsFixed = false;
            int cursor = Cursor - BeginningOfCharGroup;
            if (cursor >= 0 && cursor < GetNumberOfChar())
            {
                BaseChar theChar = charList[cursor] as BaseChar;
                if (null != theChar)
                {
                    bIsFixed = theChar.IsFixedLength;
                }
            }
            return bIsFixed;
        }

        /// <summary>
        /// Returns true when the cursor lies in this group and sets the flag; otherwise
        /// BeginningOfCharGroup is moved to the next group so callers can walk the groups in turn.
        /// </summary>
        public bool IterativeIsFixedLengthChar(ref bool bIsFixedLengthChar, ref int BeginningOfCharGroup, int Cursor)
        {
            bIsFixedLengthChar = false;
            bool ret = false;
            if (isWithinSelection(BeginningOfCharGroup, Cursor, Cursor, false, true))
            {
                ret = true;
                bIsFixedLengthChar = isFixedLengthChar(BeginningOfCharGroup, Cursor);
            }
            else
            {
                setCursorToNextCharGroup(ref BeginningOfCharGroup);
            }
            return ret;
        }

        // Sets cursor to next CharGroup according to search direction.
        protected bool setCursorToNextCharGroup(ref int BeginningOfCharGroup)
        {
            return setCursorToNextCharGroup(ref BeginningOfCharGroup, true);
        }

        // Sets cursor to next CharGroup according to search direction.
        protected bool setCursorToNextCharGroup(ref int BeginningOfCharGroup, bool SearchForward)
        {
            // Moving backward subtracts this group's own length, not the previous group's, so it
            // only lands correctly when the groups involved are the same length.
            if (SearchForward)
            {
                BeginningOfCharGroup = BeginningOfCharGroup + GetNumberOfChar();
            }
            else
            {
                BeginningOfCharGroup = BeginningOfCharGroup - GetNumberOfChar();
            }
            return true;
        }

        /// <summary>
        /// When the cursor is in this group, the cursor jumps to the start of the next group and
        /// bCursorInSameGroup is cleared. Both paths move BeginningOfCharGroup forward, and the
        /// result is always false.
        /// </summary>
        public virtual bool SetSelectionState(ref int BeginningOfCharGroup, ref int Cursor, ref int StartSelection, ref int EndSelection, ref bool bCursorInSameGroup)
        {
            if (isWithinSelection(BeginningOfCharGroup, Cursor, Cursor, true, true))
            {
                bCursorInSameGroup = false;
                setCursorToNextCharGroup(ref BeginningOfCharGroup);
                Cursor = BeginningOfCharGroup;
            }
            else
            {
                setCursorToNextCharGroup(ref BeginningOfCharGroup);
                bCursorInSameGroup = true;
            }
            return false;
        }
        #endregion

        #region Accessors
        public int MaxNumberOfChars
        {
            get
            {
                return nMaxNbChar;
            }
            set
            {
                nMaxNbChar = value;
            }
        }

        public int GetMaxNumberOfChars()
        {
            return MaxNumberOfChars;
        }
        public void SetMaxNumberOfChars(int nMaxNumChar)
        {
            MaxNumberOfChars = nMaxNumChar;
        }
        #endregion

        /// <summary>
        /// -1 (unlimited) counts as 0 first, so the first increment gives a limit of 1 rather than
        /// 0.
        /// </summary>
        public void IncrementMaxNumberOfChars()
        {
            if (-1 == nMaxNbChar)
            {
                nMaxNbChar = 0;
            }
            ++nMaxNbChar;
        }

        /// <summary>
        /// An index past the end is ignored; a negative index is not checked and reaches RemoveAt.
        /// </summary>
        protected virtual void deleteChar(int index)
        {
            if (charList.Count > index)
            {
                charList.RemoveAt(index);
            }
        }

        public override string ToString()
        {
            System.Text.StringBuilder Value = new System.Text.StringBuilder();
            foreach (BaseChar c in charList)
            {
                Value.Append(c.CharacterValue);
            }
            return Value.ToString();
        }

        /// <summary>
        /// Limits compare as characters, so the hex range '0'..'F' also spans the punctuation and
        /// symbols lying between '9' and 'A' in the character order, and excludes lowercase
        /// letters. A sign character accepts only '-'.
        /// </summary>
        static internal void SetCharLimits(ref BaseChar theChar, char maskChar)
        {
            if (maskChar == (char)PARSE_NUMBER_BINARY_FIXED_LEN
                || maskChar == (char)PARSE_NUMBER_BINARY_VAR_LEN)
            {
                theChar.MaxValue = '1';
                theChar.MinValue = '0';
            }
            else if (maskChar == (char)PARSE_NUMBER_DECIMAL_FIXED_LEN
                    || maskChar == (char)PARSE_NUMBER_DECIMAL_VAR_LEN)
            {
                theChar.MaxValue = '9';
                theChar.MinValue = '0';
            }
            else if (maskChar == (char)PARSE_NUMBER_HEXADECIMAL_FIXED_LEN
                    || maskChar == (char)PARSE_NUMBER_HEXADECIMAL_VAR_LEN)
            {
                theChar.MaxValue = 'F';
                theChar.MinValue = '0';
            }
            else if (maskChar == (char)PARSE_NUMBER_OCTAL_FIXED_LEN
                    || maskChar == (char)PARSE_NUMBER_OCTAL_VAR_LEN)
            {
                theChar.MaxValue = '7';
                theChar.MinValue = '0';
            }
            else if (maskChar == (char)PARSE_SIGN_INDICATOR_VAR_LEN)
            {
                theChar.MaxValue = '-';
                theChar.MinValue = '-';
            }
            else 
            {
                // Unrecognised mask characters get no restriction: the full char range from
                // ANY_CHARACTER upward.
                theChar.MaxValue = Char.MaxValue;
                theChar.MinValue = ANY_CHARACTER;
            }
        }

        #region Constructors

        /// <summary>
        /// A new group starts unlimited (-1) and empty, and is not editable.
        /// </summary>
        public BaseCharGroup()
        {
            this.nMaxNbChar = -1;
            charList = new ArrayList();
        }

        /// <summary>
        /// Copy constructor takes a shallow copy of the original's list, as Clone does.
        /// </summary>
        public BaseCharGroup(BaseCharGroup original)
        {
            this.nMaxNbChar = original.nMaxNbChar;
            this.bIsEditable = original.bIsEditable;
            this.charList = (ArrayList)original.charList.Clone();

        }
        #endregion

        public BaseCharGroup Clone()
        {
            BaseCharGroup newBaseCharGroup = new BaseCharGroup();
            newBaseCharGroup.bIsEditable = this.bIsEditable;
            newBaseCharGroup.nMaxNbChar = this.nMaxNbChar;
            // ArrayList.Clone is shallow: both groups share the same BaseChar objects, so editing
            // a character through one group changes the other.
            newBaseCharGroup.charList = (ArrayList)this.charList.Clone();
            return newBaseCharGroup;
        }

        public void Clear()
        {
            charList.Clear();
        }

        // The masks 
        protected bool bIsEditable;
        protected int nMaxNbChar;

        // Chars belonging to this CharGroup.
        protected ArrayList charList;
    }

}
