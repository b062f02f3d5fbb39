using xslfo.properties;

class AlignmentBaselineProperty : KeywordProperty { // alignment_baseline
  const string name = "alignment-baseline";
  const short id = 92;
  const string defaultValue = "auto";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public AlignmentBaselineProperty(PdfWriter rc) : base(rc) {}
}
