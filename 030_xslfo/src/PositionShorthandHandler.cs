using System;
using xslfo.properties;
using torbera.logging;

internal class PositionShorthandHandler : OperatorHandler
{
    public override string getName() {
        return ClearShorthandLevel();
    }
    
    public static string ClearShorthandLevel() {
        return "position";
    }
    
    /// <summary>
    /// Each space-separated word goes to the first pattern it matches. They are tested in this
    /// order: color, rgb-icc color, repeat, URL, attachment, and the order matters where a word
    /// fits more than one. A word matching none is written to property 232. All writes use
    /// ValueWidth2.
    /// </summary>
    public override void createRealProperties(PdfWriter rc, FormattingObject container, string s) {
        string[] array = RegexMatcher.Split(s, " ");
        int i = 0;
        while (i < array.Length) {
            // If two words map to the same property, both reach SetLonghand, and its precision
            // check decides whether the later one replaces the first.
            string text = array[i];
            if (colorPattern.IsMatch(text) && !urlPattern.IsMatch(text)) {
                string text2 = colorPattern.Match(text).GetGroup(0, 0);
                if (text2 != null) {
                    this.SetLonghand(rc, container, 27, text2, PropertyValueWidths.ValueWidth2);
                }
            }
            else if (iccColorPattern.IsMatch(text)) {
                string text3 = iccColorPattern.Match(text).GetGroup(0, 0);
                if (text3 != null) {
                    this.SetLonghand(rc, container, 27, text3, PropertyValueWidths.ValueWidth2);
                }
            }
            else if (repeatPattern.IsMatch(text)) {
                string s2 = repeatPattern.Match(text).GetGroup(0, 0);
                if (s2 != null) {
                    this.SetLonghand(rc, container, 29, s2, PropertyValueWidths.ValueWidth2);
                }
            }
            else if (urlPattern.IsMatch(text)) {
                string s3 = urlPattern.Match(text).GetGroup(0, 0);
                if (s3 != null) {
                    this.SetLonghand(rc, container, 28, s3, PropertyValueWidths.ValueWidth2);
                }
            }
            else if (attachmentPattern.IsMatch(text)) {
                string s4 = attachmentPattern.Match(text).GetGroup(0, 0);
                if (s4 != null) {
                    this.SetLonghand(rc, container, 26, s4, PropertyValueWidths.ValueWidth2);
                }
            }
            else {
                this.SetLonghand(rc, container, 232, text, PropertyValueWidths.ValueWidth2);
            }
            i++;
        }
    }
    
    /// <summary>
    /// Patterns are static and shared by all instances.
    /// </summary>
    private static RegexMatcher colorPattern = RegexFactory.CreateMatcher("transparent|aqua|orange|black|blue|fuchsia|gray|green|lime|maroon|navy|olive|purple|red|silver|teal|white|yellow|#[0-9a-fA-F]+|rgb\\(.*\\)");
    
    private static RegexMatcher iccColorPattern = RegexFactory.CreateMatcher("rgb-icc\\(.*\\)");
    
    private static RegexMatcher repeatPattern = RegexFactory.CreateMatcher("repeat-x|repeat-y|no-repeat|repeat");
    
    private static RegexMatcher urlPattern = RegexFactory.CreateMatcher("^url\\(\\s*(['|\"]?)(.*)\\1\\s*\\)$");
    
    private static RegexMatcher attachmentPattern = RegexFactory.CreateMatcher("scroll|fixed");
}
