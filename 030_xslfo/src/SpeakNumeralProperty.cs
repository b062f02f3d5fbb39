using xslfo.properties;

class SpeakNumeralProperty : Property { // speak_numeral
  const string name = "speak-numeral";
  const short id = 20;
  const string defaultValue = "continuous";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public SpeakNumeralProperty(PdfWriter rc) : base(rc) {}
}
