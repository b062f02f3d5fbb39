using xslfo.properties;

class FontSizeAdjustProperty : Property { // font_size_adjust
  const string name = "font-size-adjust";
  const short id = 68;
  const string defaultValue = "none";
  public static string FontSizeAdjustDefault(PdfWriter rc) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, FontSizeAdjustDefault(rc)); }
  public override string getName() { return name; }
  public FontSizeAdjustProperty(PdfWriter rc) : base(rc) {}
}
