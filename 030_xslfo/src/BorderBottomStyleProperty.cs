using xslfo.properties;

class BorderBottomStyleProperty : KeywordProperty { // border_bottom_style
  const string name = "border-bottom-style";
  const short id = 48;
  const string defaultValue = "none";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BorderBottomStyleProperty(PdfWriter rc) : base(rc) {}
}
