/*
 * Represents a run of fixed mask characters the user cannot change. ParseMaskString builds it from
 * mask text made of an optional A0 or A1 autojump flag, an optional J followed by jumping
 * characters, and then the literal characters inside parentheses. Each literal is stored in
 * charList as a NonEditableChar. The editing methods never alter those characters; they mostly
 * advance the group start with setCursorToNextCharGroup so the caller moves on. Only typing a
 * jumping character, or autojump when the cursor lands inside, moves the cursor past the group.
 */
using System;
using System.Resources;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Forms;

// this class represents a character group in a mask that is non editable
internal class NonEditableCharGroup : BaseCharGroup
{
    /// <summary>
    /// Set only by ParseMaskString; when true, GetClosestEditableCharPos and SetSelectionState push
    /// a cursor inside this group past it.
    /// </summary>
    private bool autoJumpEnabled = false;
    /// <summary>
    /// Characters that send the cursor to the next group when typed inside this one, filled from
    /// the J section or else from the first literal.
    /// </summary>
    private string strJumpingChars = string.Empty;

    public NonEditableCharGroup()
    {
    }

    public NonEditableCharGroup(NonEditableCharGroup original)
    {
    }

    // this function deletes nothing as this character group is not editable
    public override bool DeleteCharGroupCharacters(
        ref int nBeginningOfCharGroup,
        ref int nCharCountDelta,
        int nStartSelection,
        int nEndSelection,
        bool bSetToDefault)
    {
        // Nothing is deleted and nCharCountDelta is untouched; only the group start advances past
        // this group, and false reports no deletion.
        setCursorToNextCharGroup(ref nBeginningOfCharGroup, true);
        return false;
    }

    public override bool DeleteCharGroupCharacters(
        ref int nBeginCharGroup,
        ref int nCharCountDelta)
    {
        return DeleteCharGroupCharacters(
            ref nBeginCharGroup,
            ref nCharCountDelta,
            0,
            -1,
            false);
    }

    public override bool DeleteCharGroupCharacters(
        ref int nBeginCharGroup,
        ref int nCharCountDelta,
        int nStartSelection)
    {
        return DeleteCharGroupCharacters(
            ref nBeginCharGroup,
            ref nCharCountDelta,
            nStartSelection,
            -1,
            false);
    }

    public override bool DeleteCharGroupCharacters(
        ref int nBeginCharGroup,
        ref int nCharCountDelta,
        int nStartSelection,
        int nEndSelection)
    {
        return DeleteCharGroupCharacters(
            ref nBeginCharGroup,
            ref nCharCountDelta,
            nStartSelection,
            nEndSelection,
            false);
    }

    /// <summary>
    /// Leaves both refs and all characters unchanged.
    /// </summary>
    public override void SetToDefault(
        ref int nBeginCharGroup,
        ref int nCharCountDelta,
        bool bForceDefault)
    {
    }

    public override void SetToDefault(
        ref int nBeginCharGroup,
        ref int nCharCountDelta)
    {
        SetToDefault(ref nBeginCharGroup, ref nCharCountDelta, false);
    }

    // attempt to add a character at the specified position
    public override bool AddCharAt(
        char cChar,
        ref int nBeginningOfCharPos,
        ref int nCursor,
        ref int nCharCountDelta)
    {
        // With jumping chars "/", typing '/' while the cursor is inside moves both the group start
        // and the cursor to the next group and returns true. Any other char inside returns false
        // and keeps the positions, and a cursor outside only advances the group start.
        bool ret = false;

        // if the cursor is within the group we make the cursor jump to the next group
        // if the character is one of the jumping chars
        if (isWithinSelection(
            nBeginningOfCharPos,
            nCursor,
            nCursor,
            false,
            false))
        {
            if (JumpingChars.IndexOf(cChar) != -1)
            {
                setCursorToNextCharGroup(ref nBeginningOfCharPos, true);
                nCursor = nBeginningOfCharPos;
                ret = true;
            }
            else
            {
                ret = false;
            }
        }
        else
        {
            setCursorToNextCharGroup(ref nBeginningOfCharPos, true);
        }

        return ret;
    }

    public override bool IsJumpingChar(
        ref bool bIsJumpingChar,
        ref int nBeginCharGroup,
        int nCursor,
        char cCharCode)
    {
        bool ret = false;
        // A non-jumping char advances the group start and returns false; a jumping char returns
        // true and sets bIsJumpingChar, which this method never clears. Unlike AddCharAt, this
        // ignores nCursor.
        if (strJumpingChars.IndexOf(cCharCode) < 0)
        {
            setCursorToNextCharGroup(ref nBeginCharGroup, true);
        }
        else
        {
            ret = true;
            bIsJumpingChar = true;
        }
        return ret;
    }

    public override bool ParseMaskString(string strMaskString, ref int nCharCountDelta)
    {
        int nCounter = 0;
        bool ret = true;
        string strAdaptedMaskString = GetAdaptedMaskForRegionalOptions(strMaskString);
        char[] maskChars = strAdaptedMaskString.ToCharArray();
        // Null or empty masks return false before any state is reset.
        if ((strMaskString == null) || (strMaskString.Length == 0))
        {
            return false;
        }

        // Cleared so a reparse does not append to earlier jumping characters.
        strJumpingChars = string.Empty;

        // autojumping is possible
        if ('A' == maskChars[nCounter])
        {
            nCounter++;
            if (nCounter >= maskChars.Length)
            {
                return false;
            }

            if ('0' == maskChars[nCounter])
            {
                autoJumpEnabled = false;
            }
            else
            {
                autoJumpEnabled = true;
            }

            if ((maskChars[nCounter] == '0') || (maskChars[nCounter] == '1'))
            {
                nCounter++;
            }
        }

        // checking for jumping chars
        if ((nCounter < maskChars.Length) && ('J' == maskChars[nCounter]))
        {
            nCounter++;

            // The J list ends at '(' or 'A'; a backslash takes the next char literally, so "J\("
            // makes '(' a jumping char, and a trailing lone backslash ends the list.
            while ((nCounter < maskChars.Length) && (maskChars[nCounter] != '(') && (maskChars[nCounter] != 'A'))
            {
                if (maskChars[nCounter] == '.')
                {
                    // Formatting 1.1 with one decimal puts the current culture's decimal separator
                    // at index 1, so under a comma culture '.' becomes ','; an escaped "\." skips
                    // this and stays a dot.
                    string format=String.Format("{0:0.0}",1.1);
                    maskChars[nCounter]=format[1];
                }
                if (maskChars[nCounter] == '\\')
                {
                    nCounter++;
                    if (nCounter >= maskChars.Length)
                    {
                        break;
                    }
                }
                strJumpingChars += maskChars[nCounter];
                nCounter++;
            }
        }

        // asserting open brace
        if ((nCounter < maskChars.Length) && (maskChars[nCounter] == '('))
        {
            // Trace of "A1J-(-)": autojump on, jumping chars "-", one NonEditableChar '-',
            // nCharCountDelta up by 1, result true. A missing ')' still returns true once the text
            // runs out.
            nCounter++;

            // as long as we are in the group..
            while (nCounter < maskChars.Length && maskChars[nCounter] != ')')
            {
                // if the char is a backslash we read the following char literally
                if (maskChars[nCounter] == '\\')
                {
                    nCounter++;
                    if (nCounter >= strMaskString.Length)
                    {
                        ret = false;
                        break;
                    }
                }
                Char c = maskChars[nCounter];
                // Without a J section the first literal becomes the only jumping char, so "(/)"
                // gives "/".
                if (strJumpingChars.Length == 0)
                {
                    strJumpingChars += c;
                }

                // add the character and increment the delta
                this.charList.Add(new NonEditableChar(c));

                // The delta is added to rather than reset, so it keeps any count the caller passed
                // in.
                nCharCountDelta = nCharCountDelta + 1;
                IncrementMaxNumberOfChars();
                nCounter++;
            }
        }
        else
        {
            // No '(' after the prefixes fails the parse, even when A and J parsed.
            ret = false;
        }

        return ret;
    }

    public override bool GetClosestEditableCharPos(
        ref int nBeginningOfCharPos,
        ref int nCursor,
        bool searchForward)
    {
        // ret is never set, so this always returns false.
        bool ret = false;
        bool selected = isWithinSelection(
            nBeginningOfCharPos,
            nCursor,
            nCursor,
            false,
            searchForward);

        // Both branches advance the group start in the search direction; the cursor is also placed
        // one before the new start only when it was inside, autojump is on and the search runs
        // backward.
        if (selected && autoJumpEnabled)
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

        return ret;
    }

    public override bool GetClosestEditableCharPos(
        ref int nBeginningOfCharPos,
        ref int nCursor)
    {
        return GetClosestEditableCharPos(ref nBeginningOfCharPos, ref nCursor, true);
    }

    public override bool SetSelectionState(
        ref int nBeginningOfCharGroup,
        ref int nCursor,
        ref int nSelectionStart,
        ref int nSelectionEnd,
        ref bool bCursorInSameGroup)
    {
        bool ret = false;
        bool selected = isWithinSelection(
            nBeginningOfCharGroup,
            nCursor,
            nCursor,
            true,
            true);

        // Inside without autojump, the selection collapses onto the cursor and true is returned.
        // With autojump, the cursor and a collapsed selection move to the next group start and
        // false is returned. Outside, only the start advances, and bCursorInSameGroup is never
        // changed.
        if (selected && (!(autoJumpEnabled)))
        {
            nSelectionStart = nCursor;
            nSelectionEnd = nCursor;
            ret = true;
        }
        else if (selected && (autoJumpEnabled))
        {
            setCursorToNextCharGroup(ref nBeginningOfCharGroup, true);
            nSelectionStart = nBeginningOfCharGroup;
            nSelectionEnd = nBeginningOfCharGroup;
            nCursor = nBeginningOfCharGroup;
        }
        else
        {
            setCursorToNextCharGroup(ref nBeginningOfCharGroup, true);
        }

        return ret;
    }

    public string JumpingChars
    {
        get
        {
            return strJumpingChars;
        }
        set
        {
            strJumpingChars = value;
        }
    }

    public override string ToString()
    {
        // Multi-line debug dump; bIsEditable and MaxNumberOfChars are inherited, and each
        // character's own ToString follows on an indented line.
        string output = String.Format(
            "***NonEditCharGroup***: \r\n" +
            "\tNb of Char: {0}|{1}\r\n" +
            "\tIsEditable: {2}\r\n" +
            "\tJumpingChars: {3}\r\n" +
            "\tCharList: ",
            new object[] {
                    GetNumberOfChar().ToString(),
                    MaxNumberOfChars.ToString(),
                    this.bIsEditable.ToString(),
                    strJumpingChars });


        foreach (BaseChar c in this.charList)
        {
            output += "\r\n\t\t" + c.ToString();
        }

        return output;
    }
}
