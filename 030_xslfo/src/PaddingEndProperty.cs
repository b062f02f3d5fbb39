using xslfo.properties;

class PaddingEndProperty : ConditionalProperty { // padding_end
  const string name = "padding-end";
  const short id = 59;
  const string defaultValue = "0pt";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public PaddingEndProperty(PdfWriter rc) : base(rc) {}
  public override PercentageValue getPercentageOf(FormattingObject container) { return getPercentageOfWidthOfParent(container); }
}
