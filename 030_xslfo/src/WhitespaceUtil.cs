/*
 * Static character filters for text whitespace handling. Each one except SplitText reads length
 * characters from source, writes the kept ones to target and returns how many were written, so
 * target must be large enough for that count. SplitText instead fills a list with text runs and
 * separators.
 */
using System.Text;
using System;

internal partial class WhitespaceUtil {

    /// <summary>
    /// Clears buffer and parts, then splits at linefeed and break characters, each emitted as its
    /// own one-character string: ab, linefeed, cd becomes three parts.
    /// </summary>
    public static void SplitText(StringBuilder buffer, char[] chars, int length, VisitableList parts)
    {
        buffer.Length = 0;
        parts.Clear();
        for (int ix = 0; ix < length; ix++)
        {
            char ch = chars[ix];
            if (ch == LinefeedChars.Linefeed || ch == LinefeedChars.BreakChar)
            {
                // A run gathered before a separator is flushed first, so the parts stay in text
                // order.
                if (buffer.Length > 0)
                {
                    parts.Add(buffer.ToString());
                    buffer.Length = 0;
                }

                parts.Add(new string(ch, 1));
            }
            else
            {
                buffer.Append(ch);
            }
        }

        if (buffer.Length > 0)
        {
            parts.Add(buffer.ToString());
        }
    }

    /// <summary>
    /// Keeps characters at or above LinefeedChars.Space and linefeeds, turns tabs into spaces, and
    /// drops all other characters below that bound.
    /// </summary>
    public static int NormalizeWhitespace(char[] source, int length, char[] target)
    {
        int count = 0;
        for (int ix = 0; ix < length; ix++)
        {
            char ch = source[ix];
            if (ch >= LinefeedChars.Space)
            {
                target[count++] = ch;
            }
            else if (ch == LinefeedChars.Tab)
            {
                target[count++] = ' ';
            }
            else if (ch == LinefeedChars.Linefeed)
            {
                target[count++] = ch;
            }
        }

        return count;
    }

    /// <summary>
    /// Drops every character that WhitespaceHelper calls whitespace.
    /// </summary>
    public static int StripBlanks(char[] source, int length, char[] target)
    {
        int count = 0;
        for (int ix = 0; ix < length; ix++)
        {
            char ch = source[ix];
            if (!WhitespaceHelper.IsWhitespace(ch))
            {
                target[count++] = ch;
            }
        }

        return count;
    }

    /// <summary>
    /// After a linefeed, whitespace is dropped until the next newline or non-whitespace character,
    /// so a, linefeed, two spaces, b becomes a, linefeed, b.
    /// </summary>
    public static int CollapseBlanks(char[] source, int length, char[] target)
    {
        bool afterLinefeed = false;
        int count = 0;
        for (int ix = 0; ix < length; ix++)
        {
            char ch = source[ix];
            if (!afterLinefeed)
            {
                target[count++] = ch;
                afterLinefeed = LinefeedChars.Linefeed == ch;
            }
            else if (ch == '\n')
            {
                target[count++] = ch;
                afterLinefeed = false;
            }
            else if (!WhitespaceHelper.IsWhitespace(ch))
            {
                target[count++] = ch;
                afterLinefeed = false;
            }
        }

        return count;
    }

    /// <summary>
    /// Scans backwards, filling target from its end, and drops whitespace just before a linefeed;
    /// the kept tail is then moved to the front. Tracing a, space, space, linefeed, b: b and the
    /// linefeed are kept, both spaces are dropped and a is kept, giving a, linefeed, b.
    /// </summary>
    public static int TrimTrailingBlanks(char[] source, int length, char[] target)
    {
        bool afterLinefeed = false;
        int count = 0;
        int outIndex = target.Length - 1;
        for (int ix = length - 1; ix >= 0; ix--)
        {
            char ch = source[ix];
            if (!afterLinefeed)
            {
                target[outIndex--] = ch;
                count++;
                afterLinefeed = LinefeedChars.Linefeed == ch;
            }
            else if (!WhitespaceHelper.IsWhitespace(ch) || LinefeedChars.Linefeed == ch)
            {
                target[outIndex--] = ch;
                count++;
                afterLinefeed = LinefeedChars.Linefeed == ch;
            }
        }

        if (count > 0)
        {
            // Array.Copy handles the overlap when the tail moves to the front of the same array.
            Array.Copy(target, target.Length - count, target, 0, count);
        }

        return count;
    }

    /// <summary>
    /// Copies the first length characters unchanged.
    /// </summary>
    public static int CopyChars(char[] source, int length, char[] target)
    {
        Array.Copy(source, 0, target, 0, length);
        return length;
    }

    /// <summary>
    /// Drops every LinefeedChars.Linefeed.
    /// </summary>
    public static int RemoveLinefeeds(char[] source, int length, char[] target)
    {
        int count = 0;
        for (int ix = 0; ix < length; ix++)
        {
            char ch = source[ix];
            if (ch != LinefeedChars.Linefeed)
            {
                target[count++] = ch;
            }
        }

        return count;
    }

    /// <summary>
    /// Writes a space for each linefeed, so the output length always equals length.
    /// </summary>
    public static int ReplaceLinefeedsWithSpace(char[] source, int length, char[] target)
    {
        int count = 0;
        for (int ix = 0; ix < length; ix++)
        {
            char ch = source[ix];
            if (ch == LinefeedChars.Linefeed)
            {
                target[count++] = ' ';
            }
            else
            {
                target[count++] = ch;
            }
        }

        return count;
    }

    /// <summary>
    /// Same effect as CopyChars.
    /// </summary>
    public static int CopyAllChars(char[] source, int length, char[] target)
    {
        Array.Copy(source, 0, target, 0, length);
        return length;
    }

    /// <summary>
    /// With collapse false, the first length characters are copied unchanged.
    /// </summary>
    public static int CollapseSpaces(char[] source, int length, char[] target, bool collapse)
    {
        int count = 0;
        if (!collapse)
        {
            count = length;
            Array.Copy(source, 0, target, 0, count);
        }
        else
        {
            bool skipping = false;
            for (int ix = 0; ix < length; ix++)
            {
                char ch = source[ix];
                if (!skipping)
                {
                    target[count++] = ch;
                }
                else
                {
                    bool isBlank = WhitespaceHelper.IsWhitespace(ch) && !(ch == LinefeedChars.Linefeed);
                    if (!isBlank)
                    {
                        target[count++] = ch;
                        skipping = isBlank;
                    }
                }
            }
        }

        return count;
    }
}
