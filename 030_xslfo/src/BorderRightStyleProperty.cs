using xslfo.properties;

class BorderRightStyleProperty : KeywordProperty { // border_right_style
  const string name = "border-right-style";
  const short id = 54;
  const string defaultValue = "none";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BorderRightStyleProperty(PdfWriter rc) : base(rc) {}
}
