using xslfo.properties;

class VoiceFamilyProperty : Property { // voice_family
  const string name = "voice-family";
  const short id = 24;
  const string defaultValue = "";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public VoiceFamilyProperty(PdfWriter rc) : base(rc) {}
}
