using xslfo.properties;

class CueBeforeProperty : Property { // cue_before
  const string name = "cue-before";
  const short id = 10;
  const string defaultValue = "none";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public CueBeforeProperty(PdfWriter rc) : base(rc) {}
}
