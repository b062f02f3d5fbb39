using xslfo.properties;

class BorderRightWidthProperty : BorderProperty { // border_right_width
  const string name = "border-right-width";
  const short id = 55;
  const string defaultValue = "medium";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BorderRightWidthProperty(PdfWriter rc) : base(rc) {}
}
