using xslfo.properties;

class FontWeightProperty : FontWeightProperty2 { // font_weight
  const string name = "font-weight";
  const short id = 71;
  const string defaultValue = "normal";
  public static string FontWeightDefault(PdfWriter rc) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, FontWeightDefault(rc)); }
  public override string getName() { return name; }
  public FontWeightProperty(PdfWriter rc) : base(rc) {}
}
