using System;
using xslfo.properties;

/// <summary>
/// Expands a one-side border shorthand into width, style and color, which may appear in any order.
/// The ids and precision level are fixed per subclass.
/// </summary>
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
    
    /// <summary>
    /// Each slot takes the first word that fits it; later fits and unmatched words are ignored.
    /// Tests run width, then style, then color, so 'thin solid black' gives width 'thin', style
    /// 'solid', color 'black'.
    /// </summary>
    public override void createRealProperties(PdfWriter rc, FormattingObject container, string specified) {
        string text = null;
        string text2 = null;
        string text3 = null;
        string[] array = RegexMatcher.Split(specified, " ");
        foreach (string text4 in array)
        {
            if (text == null && this.widthPattern.IsMatch(text4))
            {
                text = text4;
            }
            else if (text2 == null && this.stylePattern.IsMatch(text4))
            {
                text2 = text4;
            }
            else if (text3 == null && this.colorPattern.IsMatch(text4))
            {
                text3 = text4;
            }
            else if (text3 == null && this.iccColorPattern.IsMatch(text4))
            {
                text3 = text4;
            }
        }
        // Style 'none' or color 'transparent' forces the width to '0', overriding any width given:
        // '2pt none' ends with width 0.
        if ("none".Equals(text2))
        {
            text = "0";
        }
        if ("transparent".Equals(text3))
        {
            text = "0";
        }
        // Absent parts stay null and SetLonghand skips them, so they keep their existing values.
        this.SetLonghand(rc, container, this.widthPropertyId, text, this.precisionLevel);
        this.SetLonghand(rc, container, this.stylePropertyId, text2, this.precisionLevel);
        this.SetLonghand(rc, container, this.colorPropertyId, text3, this.precisionLevel);
    }
    
}
