using xslfo.properties;

class BackgroundImageProperty : Property { // background_image
  const string name = "background-image";
  const short id = 28;
  const string defaultValue = "none";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BackgroundImageProperty(PdfWriter rc) : base(rc) {}
}
