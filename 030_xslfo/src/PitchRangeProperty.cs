using xslfo.properties;

class PitchRangeProperty : Property { // pitch_range
  const string name = "pitch-range";
  const short id = 15;
  const string defaultValue = "50";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public PitchRangeProperty(PdfWriter rc) : base(rc) {}
}
