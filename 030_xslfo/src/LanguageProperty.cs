using xslfo.properties;

class LanguageProperty : Property { // language
  const string name = "language";
  const short id = 73;
  const string defaultValue = "none";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public LanguageProperty(PdfWriter rc) : base(rc) {}
}
