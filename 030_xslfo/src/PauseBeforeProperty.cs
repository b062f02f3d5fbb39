using xslfo.properties;

class PauseBeforeProperty : Property { // pause_before
  const string name = "pause-before";
  const short id = 13;
  const string defaultValue = "0ms";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public PauseBeforeProperty(PdfWriter rc) : base(rc) {}
}
