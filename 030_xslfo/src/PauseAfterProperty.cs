using xslfo.properties;

class PauseAfterProperty : Property { // pause_after
  const string name = "pause-after";
  const short id = 12;
  const string defaultValue = "0ms";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public PauseAfterProperty(PdfWriter rc) : base(rc) {}
}
