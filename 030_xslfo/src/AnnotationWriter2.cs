/// <summary>
/// Turns a rule area into a line drawing in its start color; any other object is ignored.
/// </summary>
internal class AnnotationWriter2 : PdfContentWriter2
{
    public override void write(PdfPage page, object obj)
    {
        RuleArea2 rule = obj as RuleArea2;
        if (rule == null)
        {
            return;
        }
        RuleDrawing drawing = new RuleDrawing(rule.pageBase, rule.StartX, rule.StartY, rule.EndX, rule.EndY, rule.Thickness, rule.layoutTraits.StartColor);
        page.AddItem(drawing);
    }

    public AnnotationWriter2()
    {
    }
}
