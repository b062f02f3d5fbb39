using xslfo.properties;

class PitchProperty : Property { // pitch
  const string name = "pitch";
  const short id = 14;
  const string defaultValue = "medium";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public PitchProperty(PdfWriter rc) : base(rc) {}
}
