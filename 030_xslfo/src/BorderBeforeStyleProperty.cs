using xslfo.properties;

class BorderBeforeStyleProperty : KeywordProperty { // border_before_style
  const string name = "border-before-style";
  const short id = 33;
  const string defaultValue = "none";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BorderBeforeStyleProperty(PdfWriter rc) : base(rc) {}
}
