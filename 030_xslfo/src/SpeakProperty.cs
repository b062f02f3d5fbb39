using xslfo.properties;

class SpeakProperty : Property { // speak
  const string name = "speak";
  const short id = 18;
  const string defaultValue = "normal";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public SpeakProperty(PdfWriter rc) : base(rc) {}
}
