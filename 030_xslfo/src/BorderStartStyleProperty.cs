using xslfo.properties;

class BorderStartStyleProperty : KeywordProperty { // border_start_style
  const string name = "border-start-style";
  const short id = 39;
  const string defaultValue = "none";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BorderStartStyleProperty(PdfWriter rc) : base(rc) {}
}
