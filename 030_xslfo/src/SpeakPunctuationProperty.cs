using xslfo.properties;

class SpeakPunctuationProperty : Property { // speak_punctuation
  const string name = "speak-punctuation";
  const short id = 21;
  const string defaultValue = "none";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public SpeakPunctuationProperty(PdfWriter rc) : base(rc) {}
}
