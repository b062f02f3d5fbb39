/// <summary>
/// Turns a rule area into a RuleDrawing built from its page base, start and end positions, extra
/// dimension and color, and adds it to the page; any other object is skipped.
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
        RuleDrawing drawing = new RuleDrawing(rule.pageBase, rule.startInline, rule.startBlock, rule.endInline, rule.endBlock, rule.extraDimension, rule.layoutTraits.Color);
        page.AddItem(drawing);
    }

    public AnnotationWriter2()
    {
    }
}
