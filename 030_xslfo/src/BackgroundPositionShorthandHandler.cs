/*
 * Expands a background-position value into two longhand properties, ids 30 and 31.
 * createRealProperties tests the whole string against a fixed sequence of patterns and acts on the
 * first one that matches. Numeric forms copy the given value or values through, and a single value
 * leaves 31 at "50%"; keyword pairs become fixed percentages. Every write goes through the
 * inherited SetLonghand at level ValueWidth3, so a shorthand level set by a caller replaces that
 * level, and an already specified property is replaced only under SetLonghand's precision rule. A
 * value matching no pattern is logged as a warning and changes no property.
 */
using System;
using xslfo.properties;
using torbera.logging;

internal class BackgroundPositionShorthandHandler : OperatorHandler
{
    public override string getName() {
        return ClearShorthandLevel();
    }
    
    /// <summary>
    /// Gives the property name, and getName returns this same string. A call made through an
    /// OperatorHandler reference to ClearShorthandLevel() reaches the inherited instance method
    /// instead, because this static member only hides it.
    /// </summary>
    public static string ClearShorthandLevel() {
        return "background-position";
    }
    
    /// <summary>
    /// The tests run in the listed order and each matching branch returns, so an earlier pattern
    /// wins over any later one that would also match; moving a test changes results. Every matched
    /// form writes 30 first and then 31. In the keyword branches, left and right decide 30, and top
    /// and bottom decide 31.
    /// </summary>
    public override void createRealProperties(PdfWriter rc, FormattingObject container, string s) {
        if (this.percentPattern.IsMatch(s)) {
            this.SetLonghand(rc, container, 30, s, PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, "50%", PropertyValueWidths.ValueWidth3);
            return;
        }
        // Example: "25% 75%" fails the anchored single-percent test and matches here. Splitting on
        // a space gives ["25%", "75%"], so 30 = "25%" and 31 = "75%".
        if (this.twoPercentsPattern.IsMatch(s)) {
            string[] parts = RegexMatcher.Split(s, " ");
            this.SetLonghand(rc, container, 30, parts[0], PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, parts[1], PropertyValueWidths.ValueWidth3);
            return;
        }
        // Example: "10pt" is not a percentage but matches this anchored number-followed-by-letters
        // pattern, so 30 = "10pt" and 31 falls back to "50%".
        if (this.lengthPattern.IsMatch(s)) {
            this.SetLonghand(rc, container, 30, s, PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, "50%", PropertyValueWidths.ValueWidth3);
            return;
        }
        if (this.twoLengthsPattern.IsMatch(s)) {
            string[] parts = RegexMatcher.Split(s, " ");
            this.SetLonghand(rc, container, 30, parts[0], PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, parts[1], PropertyValueWidths.ValueWidth3);
            return;
        }
        if (this.lengthPercentPattern.IsMatch(s)) {
            string[] parts = RegexMatcher.Split(s, " ");
            this.SetLonghand(rc, container, 30, parts[0], PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, parts[1], PropertyValueWidths.ValueWidth3);
            return;
        }
        if (this.percentLengthPattern.IsMatch(s)) {
            string[] parts = RegexMatcher.Split(s, " ");
            this.SetLonghand(rc, container, 30, parts[0], PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, parts[1], PropertyValueWidths.ValueWidth3);
            return;
        }
        // A lone left, right or center is passed through unchanged as the value of 30, with 31 set
        // to "50%". These three tests run before the keyword-pair tests below.
        if (this.leftPattern.IsMatch(s)) {
            this.SetLonghand(rc, container, 30, s, PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, "50%", PropertyValueWidths.ValueWidth3);
            return;
        }
        if (this.rightPattern.IsMatch(s)) {
            this.SetLonghand(rc, container, 30, s, PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, "50%", PropertyValueWidths.ValueWidth3);
            return;
        }
        if (this.centerPattern.IsMatch(s)) {
            this.SetLonghand(rc, container, 30, s, PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, "50%", PropertyValueWidths.ValueWidth3);
            return;
        }
        // From here keywords map to fixed percentages: left or top gives "0%", center gives "50%",
        // and right or bottom gives "100%". Example: "bottom right" passes every earlier test and
        // matches bottomRightPattern, so 30 = "100%" and 31 = "100%". "top" alone reaches
        // topCenterPattern and gives 30 = "50%" and 31 = "0%".
        if (this.topLeftPattern.IsMatch(s)) {
            this.SetLonghand(rc, container, 30, "0%", PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, "0%", PropertyValueWidths.ValueWidth3);
            return;
        }
        if (this.topCenterPattern.IsMatch(s)) {
            this.SetLonghand(rc, container, 30, "50%", PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, "0%", PropertyValueWidths.ValueWidth3);
            return;
        }
        if (this.topRightPattern.IsMatch(s)) {
            this.SetLonghand(rc, container, 30, "100%", PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, "0%", PropertyValueWidths.ValueWidth3);
            return;
        }
        if (this.centerLeftPattern.IsMatch(s)) {
            this.SetLonghand(rc, container, 30, "0%", PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, "50%", PropertyValueWidths.ValueWidth3);
            return;
        }
        if (this.centerCenterPattern.IsMatch(s)) {
            this.SetLonghand(rc, container, 30, "50%", PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, "50%", PropertyValueWidths.ValueWidth3);
            return;
        }
        if (this.centerRightPattern.IsMatch(s)) {
            this.SetLonghand(rc, container, 30, "100%", PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, "50%", PropertyValueWidths.ValueWidth3);
            return;
        }
        if (this.bottomLeftPattern.IsMatch(s)) {
            this.SetLonghand(rc, container, 30, "0%", PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, "100%", PropertyValueWidths.ValueWidth3);
            return;
        }
        if (this.bottomCenterPattern.IsMatch(s)) {
            this.SetLonghand(rc, container, 30, "50%", PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, "100%", PropertyValueWidths.ValueWidth3);
            return;
        }
        if (this.bottomRightPattern.IsMatch(s)) {
            this.SetLonghand(rc, container, 30, "100%", PropertyValueWidths.ValueWidth3);
            this.SetLonghand(rc, container, 31, "100%", PropertyValueWidths.ValueWidth3);
            return;
        }
        // Reached only when no pattern matched. Nothing is written, so the container keeps
        // whatever values 30 and 31 already had.
        Logger.getLogger().warning("No match for background position '" + s + "'");
    }
    
    /// <summary>
    /// The matchers are instance fields, so each handler object builds its own set when it is
    /// constructed. The patterns anchored with ^ and $ must match the entire value, not just part
    /// of it.
    /// </summary>
    private RegexMatcher percentPattern = RegexFactory.CreateMatcher("^(-?\\d+(\\.\\d*)?|\\.\\d+)%$");
    
    private RegexMatcher twoPercentsPattern = RegexFactory.CreateMatcher("^(-?\\d+(\\.\\d*)?|\\.\\d+)%\\s+(-?\\d+(\\.\\d*)?|\\.\\d+)%$");
    
    private RegexMatcher lengthPattern = RegexFactory.CreateMatcher("^(-?\\d+(\\.\\d*)?|\\.\\d+)[a-z]*$");
    
    private RegexMatcher twoLengthsPattern = RegexFactory.CreateMatcher("[0-9\\.]+|[0-9\\.]+pt|[0-9\\.]+mm|[0-9\\.]+cm|[0-9\\.]+pc|[0-9\\.]+px\\s+[0-9\\.]+|[0-9\\.]+pt|[0-9\\.]+mm|[0-9\\.]+cm|[0-9\\.]+pc|[0-9\\.]+px");
    
    private RegexMatcher lengthPercentPattern = RegexFactory.CreateMatcher("[0-9\\.]+|[0-9\\.]+pt|[0-9\\.]+mm|[0-9\\.]+cm|[0-9\\.]+pc|[0-9\\.]+px\\s+-?\\d+(\\.\\d*)?|\\.\\d+%");
    
    private RegexMatcher percentLengthPattern = RegexFactory.CreateMatcher("-?\\d+(\\.\\d*)?|\\.\\d+%\\s+[0-9\\.]+|[0-9\\.]+pt|[0-9\\.]+mm|[0-9\\.]+cm|[0-9\\.]+pc|[0-9\\.]+px");
    
    private RegexMatcher topLeftPattern = RegexFactory.CreateMatcher("^top\\s+left$|^left\\s+top$");
    
    private RegexMatcher leftPattern = RegexFactory.CreateMatcher("^left$");
    
    private RegexMatcher rightPattern = RegexFactory.CreateMatcher("^right$");
    
    private RegexMatcher centerPattern = RegexFactory.CreateMatcher("^center$");
    
    private RegexMatcher topCenterPattern = RegexFactory.CreateMatcher("^top$|^top\\s+center$|^center\\s+top$");
    
    private RegexMatcher topRightPattern = RegexFactory.CreateMatcher("^top\\s+right$|^right\\s+top$");
    
    private RegexMatcher centerLeftPattern = RegexFactory.CreateMatcher("^left$|left\\s+center|center\\s+left");
    
    private RegexMatcher centerCenterPattern = RegexFactory.CreateMatcher("^center$|center\\s+center");
    
    private RegexMatcher centerRightPattern = RegexFactory.CreateMatcher("^right$|right\\s+center|center\\s+right");
    
    private RegexMatcher bottomLeftPattern = RegexFactory.CreateMatcher("bottom\\s+left|left\\s+bottom");
    
    private RegexMatcher bottomCenterPattern = RegexFactory.CreateMatcher("^bottom$|bottom\\s+center|center\\s+bottom");
    
    private RegexMatcher bottomRightPattern = RegexFactory.CreateMatcher("bottom\\s+right|right\\s+bottom");
}
