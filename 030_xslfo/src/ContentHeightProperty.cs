using xslfo.properties;

class ContentHeightProperty : AutoLengthProperty { // content_height
  const string name = "content-height";
  const short id = 98;
  const string defaultValue = "auto";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public ContentHeightProperty(PdfWriter rc) : base(rc) {}
}
