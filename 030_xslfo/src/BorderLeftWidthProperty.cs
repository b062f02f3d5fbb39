using xslfo.properties;

class BorderLeftWidthProperty : BorderProperty { // border_left_width
  const string name = "border-left-width";
  const short id = 52;
  const string defaultValue = "medium";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BorderLeftWidthProperty(PdfWriter rc) : base(rc) {}
}
