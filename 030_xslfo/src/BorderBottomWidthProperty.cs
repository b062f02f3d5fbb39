using xslfo.properties;

class BorderBottomWidthProperty : BorderProperty { // border_bottom_width
  const string name = "border-bottom-width";
  const short id = 49;
  const string defaultValue = "medium";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BorderBottomWidthProperty(PdfWriter rc) : base(rc) {}
}
