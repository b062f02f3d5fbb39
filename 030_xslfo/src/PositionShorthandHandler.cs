/*
 * Splits the specified value on single spaces and sends each word to one of five longhands at
 * level ValueWidth2. A color or rgb-icc(...) word goes to 27, a repeat keyword to 29, a url(...)
 * word to 28, scroll or fixed to 26, and anything else to 232. Each word is decided by the first
 * branch whose pattern matches.
 */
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
    
    public override void createRealProperties(PdfWriter rc, FormattingObject container, string s) {
        string[] words = RegexMatcher.Split(s, " ");
        int i = 0;
        while (i < words.Length) {
            string word = words[i];
            // The color pattern is unanchored, so a word such as "url(red.png)" would match on
            // "red". Excluding url matches sends such words to the url branch instead.
            if (colorPattern.IsMatch(word) && !urlPattern.IsMatch(word)) {
                string color = colorPattern.Match(word).GetGroup(0, 0);
                if (color != null) {
                    this.SetLonghand(rc, container, 27, color, PropertyValueWidths.ValueWidth2);
                }
            }
            else if (iccColorPattern.IsMatch(word)) {
                string iccColor = iccColorPattern.Match(word).GetGroup(0, 0);
                if (iccColor != null) {
                    this.SetLonghand(rc, container, 27, iccColor, PropertyValueWidths.ValueWidth2);
                }
            }
            else if (repeatPattern.IsMatch(word)) {
                string repeat = repeatPattern.Match(word).GetGroup(0, 0);
                if (repeat != null) {
                    this.SetLonghand(rc, container, 29, repeat, PropertyValueWidths.ValueWidth2);
                }
            }
            else if (urlPattern.IsMatch(word)) {
                string url = urlPattern.Match(word).GetGroup(0, 0);
                if (url != null) {
                    this.SetLonghand(rc, container, 28, url, PropertyValueWidths.ValueWidth2);
                }
            }
            else if (attachmentPattern.IsMatch(word)) {
                string attachment = attachmentPattern.Match(word).GetGroup(0, 0);
                if (attachment != null) {
                    this.SetLonghand(rc, container, 26, attachment, PropertyValueWidths.ValueWidth2);
                }
            }
            else {
                // Fallback: the whole word is passed to property 232 unchanged, with no pattern
                // check.
                this.SetLonghand(rc, container, 232, word, PropertyValueWidths.ValueWidth2);
            }
            i++;
        }
    }
    
    /// <summary>
    /// Static and shared by all instances. Because it is unanchored, it matches a color name
    /// anywhere inside a word.
    /// </summary>
    private static RegexMatcher colorPattern = RegexFactory.CreateMatcher("transparent|aqua|orange|black|blue|fuchsia|gray|green|lime|maroon|navy|olive|purple|red|silver|teal|white|yellow|#[0-9a-fA-F]+|rgb\\(.*\\)");
    
    private static RegexMatcher iccColorPattern = RegexFactory.CreateMatcher("rgb-icc\\(.*\\)");
    
    private static RegexMatcher repeatPattern = RegexFactory.CreateMatcher("repeat-x|repeat-y|no-repeat|repeat");
    
    private static RegexMatcher urlPattern = RegexFactory.CreateMatcher("^url\\(\\s*(['|\"]?)(.*)\\1\\s*\\)$");
    
    private static RegexMatcher attachmentPattern = RegexFactory.CreateMatcher("scroll|fixed");
}
