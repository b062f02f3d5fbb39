using xslfo.properties;

class FontVariantProperty : KeywordProperty { // font_variant
  const string name = "font-variant";
  const short id = 70;
  const string defaultValue = "normal";
  public static string FontVariantDefault(PdfWriter rc) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, FontVariantDefault(rc)); }
  public override string getName() { return name; }
  public FontVariantProperty(PdfWriter rc) : base(rc) {}
}
