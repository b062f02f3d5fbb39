using xslfo;
using xslfo.properties;

class FontSizeProperty : LengthProperty { // font_size
  const string name = "font-size";
  const short id = 66;
  const string defaultValue = "medium";
  public static string FontSizeDefault(PdfWriter rc) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, FontSizeDefault(rc)); }
  public override string getName() { return name; }
  public FontSizeProperty(PdfWriter rc) : base(rc) {}
  /// <summary>
  /// The size keywords take the user agent's sizes; larger and smaller scale the parent's size.
  /// </summary>
  public override void setSpecified(PdfWriter rc, string s) {
    if (rc != null) {
      DocumentUserAgent ua = rc.GetUserAgent();
      switch (s) {
        case "xx-small": s = ua.XX_Small; break;
        case "x-small": s = ua.X_Small; break;
        case "small": s = ua.Small; break;
        case "medium": s = ua.Medium; break;
        case "large": s = ua.Large; break;
        case "x-large": s = ua.X_Large; break;
        case "xx-large": s = ua.XX_Large; break;
        case "larger": s = ua.Larger; break;
        case "smaller": s = ua.Smaller; break;
      }
    } else if ("medium".Equals(s)) {
      s = "12pt";
    }
    base.setSpecified(rc, s);
  }
  public override PercentageValue getPercentageOf(FormattingObject container) { return getPercentageOfFontSizeOfParent(container); }
}
