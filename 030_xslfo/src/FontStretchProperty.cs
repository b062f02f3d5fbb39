using xslfo.properties;

class FontStretchProperty : KeywordProperty { // font_stretch
  const string name = "font-stretch";
  const short id = 67;
  const string defaultValue = "normal";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public FontStretchProperty(PdfWriter rc) : base(rc) {}
}
