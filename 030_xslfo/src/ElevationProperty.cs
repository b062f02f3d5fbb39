using xslfo.properties;

class ElevationProperty : Property { // elevation
  const string name = "elevation";
  const short id = 11;
  const string defaultValue = "level";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public ElevationProperty(PdfWriter rc) : base(rc) {}
}
