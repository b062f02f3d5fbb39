using xslfo.properties;

class BackgroundAttachmentProperty : KeywordProperty { // background_attachment
  const string name = "background-attachment";
  const short id = 26;
  const string defaultValue = "scroll";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BackgroundAttachmentProperty(PdfWriter rc) : base(rc) {}
}
