using xslfo.properties;

class BorderAfterStyleProperty : KeywordProperty { // border_after_style
  const string name = "border-after-style";
  const short id = 36;
  const string defaultValue = "none";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BorderAfterStyleProperty(PdfWriter rc) : base(rc) {}
}
