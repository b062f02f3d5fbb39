using xslfo.properties;

class RelativePositionProperty : KeywordProperty { // relative_position
  const string name = "relative-position";
  const short id = 90;
  const string defaultValue = "static";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public RelativePositionProperty(PdfWriter rc) : base(rc) {}
}
