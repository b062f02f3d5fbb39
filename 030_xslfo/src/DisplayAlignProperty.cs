using xslfo.properties;

class DisplayAlignProperty : KeywordProperty { // display_align
  const string name = "display-align";
  const short id = 94;
  const string defaultValue = "auto";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public DisplayAlignProperty(PdfWriter rc) : base(rc) {}
}
