/*
 * Builds a PDF link annotation: makePDFObjects sets its subtype, a rectangle enclosing all its
 * source words, and, when a destination string is present, a border and a destination entry before
 * adding itself to the output list. Without a source element only the subtype and rectangle are
 * set, and nothing is added to the list.
 */
using System;
using torbera.logging;

internal class LinkAnnotation : PdfPageObject2, IPdfWritable, ISourced
{
    // Fields
    private RenderedDocument document;

    // Methods
    public LinkAnnotation(RenderedDocument doc, int number) : base(number)
    {
        this.document = doc;
    }

    public override void makePDFObjects(PdfWriter rc, VisitableList objs)
    {
        this.addEntry(PdfNames.Subtype, PdfNames.Link);
        int[] border = new int[3];
        // Stays all zeros when there are no source words.
        float[] rect = new float[] { 0f, 0f, 0f, 0f };
        VisitableList words = this.GetSourceWords();
        float left;
        float right;
        float top;
        float bottom;
        if (words != null)
        {
            bool first = true;
            foreach (SourceWord word in words)
            {
                // Word sizes are divided by 1000 to match the x and y units. For example, x 72, y
                // 700, width 36000 and height 12000 give [72, 688, 108, 700], and each later word
                // widens this box by min and max.
                left = word.getSourceWordX();
                right = left + (word.getSourceAreaWidthMps() / 1000f);
                top = word.getSourceWordY();
                bottom = top - (word.getSourceAreaHeightMps() / 1000f);
                if (first)
                {
                    first = false;
                    rect[0] = left;
                    rect[1] = bottom;
                    rect[2] = right;
                    rect[3] = top;
                    continue;
                }
                else
                {
                    rect[0] = Math.Min(rect[0], left);
                    rect[1] = Math.Min(rect[1], bottom);
                    rect[2] = Math.Max(rect[2], right);
                    rect[3] = Math.Max(rect[3], top);
                }
            }
        }
        PdfFloatArray rectArray = new PdfFloatArray(rect);
        this.addEntry(PdfNames.Rect, rectArray);
        FormattingObject source = this.getSource();
        string destination = "";
        if (source != null)
        {
            destination = source.getProperty((short)161).getString(source);
            if (destination == null)
            {
                if (source.isPropertySpecified((short)161))
                {
                    Logger.getLogger().warning("element has empty internal-destination attribute");
                }
                else
                {
                    Logger.getLogger().warning("element has no internal-destination attribute");
                }
                // A missing destination is replaced by "X", so the link still gets a destination
                // entry.
                destination = "X";
            }
            // The border stays [0, 0, 0] by default and becomes [12, 12, 1] when borders are
            // shown.
            if (rc.GetUserAgent().LinkShowBorders)
            {
                border[0] = 12;
                border[1] = 12;
                border[2] = 1;
            }
            // An empty string from getString skips the border, the destination and the
            // registration in objs.
            if ((destination != null) && (destination.Length > 0))
            {
                PdfIntArray borderArray = new PdfIntArray(border);
                this.addEntry(PdfNames.Border, borderArray);
                this.addEntry(PdfNames.DestinationKey, PdfObjectFactory.CreateTextObject(destination, this.document, this));
                objs.Add(new PdfObjectEntry(rc, this));
            }
        }
    }
}
