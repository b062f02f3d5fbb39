using xslfo.properties;

class BorderTopStyleProperty : KeywordProperty { // border_top_style
  const string name = "border-top-style";
  const short id = 45;
  const string defaultValue = "none";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BorderTopStyleProperty(PdfWriter rc) : base(rc) {}
}
