using xslfo.properties;

class BackgroundColorProperty : TransparentColorProperty { // background_color
  const string name = "background-color";
  const short id = 27;
  const string defaultValue = "transparent";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BackgroundColorProperty(PdfWriter rc) : base(rc) {}
}
