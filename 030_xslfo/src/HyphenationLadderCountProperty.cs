using xslfo.properties;

class HyphenationLadderCountProperty : NoLimitProperty { // hyphenation_ladder_count
  const string name = "hyphenation-ladder-count";
  const short id = 79;
  const string defaultValue = "no-limit";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public HyphenationLadderCountProperty(PdfWriter rc) : base(rc) {}
}
