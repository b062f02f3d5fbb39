/*
 * Outline entry that points to a named destination string instead of a page object, and can flag
 * its title as bold or italic.
 */
using torbera.logging;

internal class DestinationOutlineItem : OutlineItem
{
    public DestinationOutlineItem(string destinationId, string title, bool open, string color, bool bold, bool italic)
        : base(0, title, null, 0, 0, open)
    {
        this.destinationId = destinationId;
        this.color = color;
        this.bold = bold;
        this.italic = italic;
    }

    private string destinationId;
    private string color;
    private bool bold;
    private bool italic;

    protected override void appendDetailsOfDestination()
    {
        PdfString dest = new PdfString(this, this.destinationId);
        addEntry(PdfNames.DestinationKey, dest);
    }

    /// <summary>
    /// Bold adds 2 and italic adds 1, so both together give 3; the entry is written only when a
    /// flag is set.
    /// </summary>
    protected override void appendOtherFields()
    {
        int a = 0;
        if (bold)
        {
            a |= 1 << 1;
        }
        if (italic)
        {
            a |= 1;
        }
        if (a != 0)
        {
            addEntry(PdfNames.AnnotationFlags, new PdfInteger(a));
        }
    }
}
