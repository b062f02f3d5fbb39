using xslfo.properties;

class RelativeAlignProperty : KeywordProperty { // relative_align
  const string name = "relative-align";
  const short id = 96;
  const string defaultValue = "before";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public RelativeAlignProperty(PdfWriter rc) : base(rc) {}
}
