using xslfo.properties;

class HyphenationPushCharacterCountProperty : NumberProperty { // hyphenation_push_character_count
  const string name = "hyphenation-push-character-count";
  const short id = 77;
  const string defaultValue = "2";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public HyphenationPushCharacterCountProperty(PdfWriter rc) : base(rc) {}
}
