using xslfo.properties;

class SpeakRateProperty : Property { // speak_rate
  const string name = "speak-rate";
  const short id = 22;
  const string defaultValue = "medium";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public SpeakRateProperty(PdfWriter rc) : base(rc) {}
}
