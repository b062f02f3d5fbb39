using xslfo.properties;

class LetterSpacingProperty : Property { // letter_spacing
  const string name = "letter-spacing";
  const short id = 122;
  const string defaultValue = "normal";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public LetterSpacingProperty(PdfWriter rc) : base(rc) {}
}
