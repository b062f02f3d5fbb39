using xslfo.properties;

class SourceDocumentProperty : Property { // source_document
  const string name = "source-document";
  const short id = 1;
  const string defaultValue = "none";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public SourceDocumentProperty(PdfWriter rc) : base(rc) {}
}
