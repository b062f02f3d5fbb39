using xslfo.properties;

class HyphenateProperty : KeywordProperty { // hyphenate
  const string name = "hyphenate";
  const short id = 75;
  const string defaultValue = "false";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public HyphenateProperty(PdfWriter rc) : base(rc) {}
}
