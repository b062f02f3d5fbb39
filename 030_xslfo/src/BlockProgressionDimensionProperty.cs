using xslfo.properties;

class BlockProgressionDimensionProperty : LengthRangeProperty { // block_progression_dimension
  const string name = "block-progression-dimension";
  const short id = 97;
  const string defaultValue = "auto";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BlockProgressionDimensionProperty(PdfWriter rc) : base(rc) {}
  public override PercentageValue getPercentageOf(FormattingObject container) { return getPercentageOfHeightOfParent(container); }
}
