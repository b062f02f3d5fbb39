using xslfo.properties;

class SpeakHeaderProperty : Property { // speak_header
  const string name = "speak-header";
  const short id = 19;
  const string defaultValue = "once";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public SpeakHeaderProperty(PdfWriter rc) : base(rc) {}
}
