using xslfo.properties;

class ContentWidthProperty : AutoLengthProperty { // content_width
  const string name = "content-width";
  const short id = 99;
  const string defaultValue = "auto";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public ContentWidthProperty(PdfWriter rc) : base(rc) {}
}
