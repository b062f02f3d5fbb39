using xslfo.properties;

class WordSpacingProperty : Property { // word_spacing
  const string name = "word-spacing";
  const short id = 130;
  const string defaultValue = "normal";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public WordSpacingProperty(PdfWriter rc) : base(rc) {}
}
