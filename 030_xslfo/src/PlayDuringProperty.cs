using xslfo.properties;

class PlayDuringProperty : Property { // play_during
  const string name = "play-during";
  const short id = 16;
  const string defaultValue = "auto";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public PlayDuringProperty(PdfWriter rc) : base(rc) {}
}
