using xslfo.properties;

class StressProperty : Property { // stress
  const string name = "stress";
  const short id = 23;
  const string defaultValue = "50";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public StressProperty(PdfWriter rc) : base(rc) {}
}
