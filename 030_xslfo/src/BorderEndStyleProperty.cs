using xslfo.properties;

class BorderEndStyleProperty : KeywordProperty { // border_end_style
  const string name = "border-end-style";
  const short id = 42;
  const string defaultValue = "none";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BorderEndStyleProperty(PdfWriter rc) : base(rc) {}
}
