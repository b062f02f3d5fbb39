/*
 * Handles an index-item element in two phases: start builds a SpacerArea from its attributes,
 * warns when its key is empty and makes it current. end looks the key up in the renderer's index
 * ranges, filters them, joins their text and feeds it back through a new TextNode.
 */
using System.Text;
using xc = xslfo.collections;
using selriRia = xslfo;
using xslfo.datatypes;
using xslfo.datatypes.attributes;
using xslfo.expr;
using xslfo.parse;
using xslfo.texts;
using xl = torbera.logging;
using xp = torbera.pool;
using xe = torbera.exceptions;

using torbera.xsl;
using xslfo;
using xslfo.collections;
using xralms = torbera.rm.sequences;

internal class IndexItemHandler : FoElementHandler
{
    private const short RefIndexKeyProperty = 223;

    public override void start(XmlContext context, xc.GenericMap attrs)
    {
        SpacerArea area = new SpacerArea(context.Renderer);
        area.initialiseFromSource(attrs, context);
        string key = area.getProperty(RefIndexKeyProperty).getString(area);
        // A missing key only logs a warning; the area is still installed, and end then skips the
        // lookup.
        if (StringUtil.IsNullOrEmpty(key))
        {
            xl.Logger.getLogger().warning("an fo:index-item element has no 'ref-index-key' attribute");
        }
        context.SetFlowArea(area);
    }
    public override void end(XmlContext context)
    {
        string separator = ",";
        string rangeSeparator = "-";
        FormattingObject current = context.GetFlowArea();
        // If the current flow area is not a SpacerArea at this point, no text is produced.
        if (current != null && current is SpacerArea)
        {
            SpacerArea area = (SpacerArea)current;
            string key = area.getProperty(RefIndexKeyProperty).getString(area);
            if (!StringUtil.IsNullOrEmpty(key))
            {
                VisitableList ranges = context.Renderer.GetIndexRange(key);
                ranges = PageRangeFilter.FilterRanges(ranges);
                // A null result skips the text; an empty list still creates a TextNode with empty
                // text.
                if (ranges != null)
                {
                    StringBuilder text = new StringBuilder();
                    foreach (PageRange range in ranges)
                    {
                        // The separator goes before every range but the first, so ranges writing A
                        // and B give "A, B".
                        if (text.Length > 0)
                        {
                            text.Append(separator).Append(" ");
                        }
                        range.getText(text, rangeSeparator);
                    }
                    {
                        TextNode textNode = new TextNode(context.Renderer);
                        textNode.inheritFromSource(area);
                        // Made current so the characters call below runs with the TextNode as the
                        // flow area; GetPendingArea's result is dropped.
                        context.SetFlowArea(textNode);
                        context.GetSaxImpl().characters(context, text.ToString());
                        context.GetPendingArea();
                    }
                }
            }
        }
        // Runs whether or not any text was added.
        base.end(context);
    }
}
