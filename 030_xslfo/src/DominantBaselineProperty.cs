using xslfo.properties;

class DominantBaselineProperty : KeywordProperty { // dominant_baseline
  const string name = "dominant-baseline";
  const short id = 95;
  const string defaultValue = "auto";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public DominantBaselineProperty(PdfWriter rc) : base(rc) {}
}
