using xslfo.properties;

class BorderEndWidthProperty : BorderProperty { // border_end_width
  const string name = "border-end-width";
  const short id = 43;
  const string defaultValue = "medium";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BorderEndWidthProperty(PdfWriter rc) : base(rc) {}
}
