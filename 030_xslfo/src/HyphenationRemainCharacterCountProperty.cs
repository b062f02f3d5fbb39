using xslfo.properties;

class HyphenationRemainCharacterCountProperty : NumberProperty { // hyphenation_remain_character_count
  const string name = "hyphenation-remain-character-count";
  const short id = 78;
  const string defaultValue = "2";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public HyphenationRemainCharacterCountProperty(PdfWriter rc) : base(rc) {}
}
