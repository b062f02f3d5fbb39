/// <summary>
/// Decides whether a whitespace element is written at all, then leaves the writing to the
/// AnnotationWriter base. An element is written when it has at least one character and either a
/// character count above 1 or shouldCreateTextObject is true, or when its start color is set and
/// not transparent.
/// </summary>
internal class TextObjectWriter : AnnotationWriter
{
    public override void write(PdfPage page, object obj)
    {
        PdfWhitespaceElement element = obj as PdfWhitespaceElement;
        if (element == null)
        {
            return;
        }
        char[] chars = element.GetCharArray();
        bool create = false;
        if (chars != null && chars.Length >= 1)
        {
            if (element.GetCharacterCount() > 1)
            {
                create = true;
            }
            else if (element.shouldCreateTextObject())
            {
                create = true;
            }
        }
        if (element.layoutTraits.StartColor != null && !element.layoutTraits.StartColor.IsTransparent())
        {
            create = true;
        }
        if (create)
        {
            base.write(page, obj);
        }
    }

    public TextObjectWriter()
    {
    }
}
