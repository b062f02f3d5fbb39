using xslfo.properties;

class PaddingBeforeProperty : ConditionalProperty { // padding_before
  const string name = "padding-before";
  const short id = 56;
  const string defaultValue = "0pt";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public PaddingBeforeProperty(PdfWriter rc) : base(rc) {}
  public override PercentageValue getPercentageOf(FormattingObject container) { return getPercentageOfWidthOfParent(container); }
}
