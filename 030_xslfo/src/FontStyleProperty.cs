using xslfo.properties;

class FontStyleProperty : KeywordProperty { // font_style
  const string name = "font-style";
  const short id = 69;
  const string defaultValue = "normal";
  public static string FontStyleDefault(PdfWriter rc) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, FontStyleDefault(rc)); }
  public override string getName() { return name; }
  public FontStyleProperty(PdfWriter rc) : base(rc) {}
}
