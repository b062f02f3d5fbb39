using xslfo.properties;

class InlineProgressionDimensionProperty : LengthRangeProperty { // inline_progression_dimension
  const string name = "inline-progression-dimension";
  const short id = 101;
  const string defaultValue = "auto";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public InlineProgressionDimensionProperty(PdfWriter rc) : base(rc) {}
  public override PercentageValue getPercentageOf(FormattingObject container) { return getPercentageOfWidthOfParent(container); }
}
