using xslfo.properties;

class BorderBeforeWidthProperty : BorderProperty { // border_before_width
  const string name = "border-before-width";
  const short id = 34;
  const string defaultValue = "medium";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BorderBeforeWidthProperty(PdfWriter rc) : base(rc) {}
}
