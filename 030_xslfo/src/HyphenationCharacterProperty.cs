using xslfo.properties;

class HyphenationCharacterProperty : Property { // hyphenation_character
  const string name = "hyphenation-character";
  const short id = 76;
  const string defaultValue = "\u2010";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public HyphenationCharacterProperty(PdfWriter rc) : base(rc) {}
}
