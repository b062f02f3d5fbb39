using xslfo.properties;

class AbsolutePositionProperty : KeywordProperty { // absolute_position
  const string name = "absolute-position";
  const short id = 3;
  const string defaultValue = "auto";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public AbsolutePositionProperty(PdfWriter rc) : base(rc) {}
}
