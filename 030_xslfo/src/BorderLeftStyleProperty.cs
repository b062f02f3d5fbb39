using xslfo.properties;

class BorderLeftStyleProperty : KeywordProperty { // border_left_style
  const string name = "border-left-style";
  const short id = 51;
  const string defaultValue = "none";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BorderLeftStyleProperty(PdfWriter rc) : base(rc) {}
}
