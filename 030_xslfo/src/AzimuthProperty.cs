using xslfo.properties;

class AzimuthProperty : Property { // azimuth
  const string name = "azimuth";
  const short id = 8;
  const string defaultValue = "center";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public AzimuthProperty(PdfWriter rc) : base(rc) {}
}
