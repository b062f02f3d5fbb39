using xslfo.properties;

class SpaceAfterProperty : ConditionalLengthProperty { // space_after
  const string name = "space-after";
  const short id = 85;
  const string defaultValue = "0pt";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public SpaceAfterProperty(PdfWriter rc) : base(rc) {}
  public override PercentageValue getPercentageOf(FormattingObject container) { return getPercentageOfWidthOfParent(container); }
}
