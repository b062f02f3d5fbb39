using xslfo.properties;

class BorderTopWidthProperty : BorderProperty { // border_top_width
  const string name = "border-top-width";
  const short id = 46;
  const string defaultValue = "medium";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BorderTopWidthProperty(PdfWriter rc) : base(rc) {}
}
