namespace Ralsanex.Kernos.UI.WinForms
{
    using System.Drawing;

    /// <summary>
    /// A sealed class used to help dissect a large line of 
    /// text to word wrap on a click pad.
    /// </summary>
    public sealed class TextLineHelper
    {
        /// <summary>
        /// Extracts a line that can be drawn entirely within a given 
        /// width using the given text, font, and graphics object.
        /// </summary>
        /// <param name="gx">Graphics object to use when measuring text.</param>
        /// <param name="font">Font with which the text will be drawn.</param>
        /// <param name="text">Text from which to extract a line.</param>
        /// <param name="textWidth">Width of the entire line of text.</param>
        /// <param name="availWidth">Width that the line can be.</param>
        /// <param name="emptyWidthTolerance">
        /// Amount of open width at the end of the line that can be tolerated if no space exists 
        /// in the given width available.  In this case, it will still return a line that 
        /// ends in a space to accommodate.
        /// </param>
        /// <returns>A line that can be drawn entirely in the given space.</returns>
        public static string ExtractDrawLine(
            Graphics gx,
            Font font,
            string text,
            float textWidth,
            float availWidth,
            float emptyWidthTolerance)
        {
            // No need to go any further
            if (textWidth <= availWidth)
            {
                // If the whole text fits, it is returned trimmed and never measured, so textWidth
                // must be a true measure of the text.
                return text.Trim();
            }

            // This first guess assumes all characters are the same width; for example 100
            // characters measuring 400 with 250 available gives 62.
            int maxCharAllowed = System.Math.Min(
                text.Length,
                (int)(text.Length * (availWidth / textWidth)));

            // Let the .NET implementation of the word wrapping of the 
            // line relative to the desired width.
            string retLine = string.Empty;
            bool found = false;
            // A value of -1 means we are shrinking and 1 means we are growing. When the direction
            // changes, the search stops on the longest prefix that fits.
            int toggleState = 0;
            while (!found)
            {
                // Grab from the first character to the maximum 
                // to which we think it may be able to go
                retLine = text.Substring(0, maxCharAllowed);
                // MeasureString adds some padding, so the measured width can be a little more than
                // the width actually drawn.
                SizeF drawSize = gx.MeasureString(retLine, font);
                if (drawSize.Width > availWidth)
                {
                    // Need to decrement
                    maxCharAllowed--;

                    // The previous prefix fitted and this one, one character longer, does not, so
                    // we step back to the shorter one.
                    if (toggleState == 1)
                    {
                        // Go ahead and extract now.
                        retLine = text.Substring(0, maxCharAllowed);
                        found = true;
                    }
                    else
                    {
                        toggleState = -1;
                    }
                }
                else if (drawSize.Width < availWidth)
                {
                    // Need to increment if this does not fit.
                    if (toggleState == -1)
                    {
                        // The prefix was too wide on the last try and fits now, so it is the
                        // longest that fits.
                        found = true;
                    }
                    else
                    {
                        toggleState = 1;
                        maxCharAllowed++;

                        // The search stops at the full length, so Substring never goes past the
                        // end of the text.
                        if (maxCharAllowed >= text.Length)
                        {
                            found = true;
                        }
                    }
                }
                else
                {
                    // An exact width match is accepted as it is.
                    found = true;
                }
            }

            int lastWhitespace = LastIndexOfWhitespace(retLine);
            // A space at index 0 is not used as a break, so the line is never cut down to nothing
            // at that point.
            if (lastWhitespace > 0)
            {
                string tryAgainLine = retLine.Substring(0, lastWhitespace);

                SizeF drawSize = gx.MeasureString(tryAgainLine, font);
                // A tolerance of -1 always breaks at the last space. Otherwise the break is made
                // only if the gap left at the end is no more than the tolerance, and a long word
                // is cut partway instead.
                if (
                    (emptyWidthTolerance == -1) || 
                    ((availWidth-drawSize.Width) <= emptyWidthTolerance))
                {
                    retLine = tryAgainLine;
                }
            }

            return retLine.Trim();
        }

        /// <summary>
        /// Gets the index of the last whitespace.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>
        /// The index of the last whitespace 
        /// or <c>-1</c> if there is no whitespace index.
        /// </returns>
        private static int LastIndexOfWhitespace(string text)
        {
            // Null or empty text gives -1, which the caller treats as no break point.
            if (!string.IsNullOrEmpty(text))
            {
                for (int loop = text.Length - 1; loop >= 0; loop--)
                {
                    if (char.IsWhiteSpace(text[loop]))
                    {
                        return loop;
                    }
                }
            }

            return -1;
        }
    }
}
