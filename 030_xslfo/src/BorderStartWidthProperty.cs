using xslfo.properties;

class BorderStartWidthProperty : BorderProperty { // border_start_width
  const string name = "border-start-width";
  const short id = 40;
  const string defaultValue = "medium";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BorderStartWidthProperty(PdfWriter rc) : base(rc) {}
}
