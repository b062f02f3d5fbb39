using xslfo.properties;

class CueAfterProperty : Property { // cue_after
  const string name = "cue-after";
  const short id = 9;
  const string defaultValue = "none";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public CueAfterProperty(PdfWriter rc) : base(rc) {}
}
