/*
 * Parses a one-side border shorthand into width, style and color longhands, whose ids and level
 * are fixed by the subclass constructor. Each space-separated word fills the first empty slot,
 * tested in the order width, style, color, whose pattern it matches; an rgb-icc(...) word can also
 * fill color. Slots left null are skipped by SetLonghand, so those properties keep their current
 * values.
 */
using System;
using xslfo.properties;

internal abstract class SingleSideProperty : OperatorHandler
{
    private short widthPropertyId;
    
    private short stylePropertyId;
    
    private short colorPropertyId;
    
    private short precisionLevel;
    
    private RegexMatcher widthPattern = RegexFactory.CreateMatcher("^thin$|^medium$|^thick$|^-?\\d+(\\.\\d*)?|\\.\\d+$|^-?\\d+(\\.\\d*)?|\\.\\d+pt$|^-?\\d+(\\.\\d*)?|\\.\\d+mm$|^-?\\d+(\\.\\d*)?|\\.\\d+cm$|^-?\\d+(\\.\\d*)?|\\.\\d+px$|^-?\\d+(\\.\\d*)?|\\.\\d+pc$");
    
    private RegexMatcher stylePattern = RegexFactory.CreateMatcher("none|hidden|dotted|dashed|solid|double|groove|ridge|inset|outset");
    
    private RegexMatcher colorPattern = RegexFactory.CreateMatcher("transparent|aqua|orange|black|blue|fuchsia|gray|green|lime|maroon|navy|olive|purple|red|silver|teal|white|yellow|#[0-9a-fA-F]+|rgb\\(.*\\)");
    
    private RegexMatcher iccColorPattern = RegexFactory.CreateMatcher("rgb-icc\\(.*\\)");
    
    public SingleSideProperty(short idOfWidthProperty, short idOfStyleProperty, short idOfColorProperty, short precisionLevel) {
        this.precisionLevel = precisionLevel;
        this.widthPropertyId = idOfWidthProperty;
        this.stylePropertyId = idOfStyleProperty;
        this.colorPropertyId = idOfColorProperty;
    }
    
    public override void createRealProperties(PdfWriter rc, FormattingObject container, string specified) {
        string width = null;
        string style = null;
        string color = null;
        // Example: "1pt solid red" gives width "1pt", because the width pattern accepts a word
        // starting with digits, then style "solid" and color "red". A second word for a category
        // already filled is tried against the later categories and is otherwise dropped.
        string[] words = RegexMatcher.Split(specified, " ");
        foreach (string word in words)
        {
            if (width == null && this.widthPattern.IsMatch(word))
            {
                width = word;
            }
            else if (style == null && this.stylePattern.IsMatch(word))
            {
                style = word;
            }
            else if (color == null && this.colorPattern.IsMatch(word))
            {
                color = word;
            }
            else if (color == null && this.iccColorPattern.IsMatch(word))
            {
                color = word;
            }
        }
        // A style of none or a transparent color forces width to "0", replacing any width that was
        // given.
        if ("none".Equals(style))
        {
            width = "0";
        }
        if ("transparent".Equals(color))
        {
            width = "0";
        }
        // All three writes use this.precisionLevel, which a shorthand level set on this handler
        // overrides inside SetLonghand.
        this.SetLonghand(rc, container, this.widthPropertyId, width, this.precisionLevel);
        this.SetLonghand(rc, container, this.stylePropertyId, style, this.precisionLevel);
        this.SetLonghand(rc, container, this.colorPropertyId, color, this.precisionLevel);
    }
    
}
