using xslfo.properties;

class RichnessProperty : Property { // richness
  const string name = "richness";
  const short id = 17;
  const string defaultValue = "50";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public RichnessProperty(PdfWriter rc) : base(rc) {}
}
