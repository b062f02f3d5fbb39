using xslfo.properties;

class BorderAfterWidthProperty : BorderProperty { // border_after_width
  const string name = "border-after-width";
  const short id = 37;
  const string defaultValue = "medium";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BorderAfterWidthProperty(PdfWriter rc) : base(rc) {}
}
