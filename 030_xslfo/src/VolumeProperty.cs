using xslfo.properties;

class VolumeProperty : Property { // volume
  const string name = "volume";
  const short id = 25;
  const string defaultValue = "medium";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public VolumeProperty(PdfWriter rc) : base(rc) {}
}
