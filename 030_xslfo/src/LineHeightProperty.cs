using xslfo.properties;

class LineHeightProperty : ConditionalLengthProperty { // line_height
  const string name = "line-height";
  const short id = 111;
  const string defaultValue = "normal";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public LineHeightProperty(PdfWriter rc) : base(rc) {}
  /// <summary>
  /// "normal" takes the user agent's line height; a plain number and a percentage are taken of
  /// the font size, so "1.5" and "150%" both read as 1.5em.
  /// </summary>
  public override void setSpecified(PdfWriter rc, string s) {
    if ("normal".Equals(s)) {
      s = rc != null ? rc.GetUserAgent().LineHeightNormal : "1.2em";
    } else if (s != null && s.EndsWith("%") && ExpressionToken.IsNumber(s.Substring(0, s.Length - 1))) {
      s = (ExpressionToken.ParseNumber(s.Substring(0, s.Length - 1)) / 100f).ToString(System.Globalization.CultureInfo.InvariantCulture) + "em";
    } else if (ExpressionToken.IsNumber(s)) {
      s = s + "em";
    }
    base.setSpecified(rc, s);
  }
}
