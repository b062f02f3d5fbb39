using xslfo.properties;

class PaddingAfterProperty : ConditionalProperty { // padding_after
  const string name = "padding-after";
  const short id = 57;
  const string defaultValue = "0pt";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public PaddingAfterProperty(PdfWriter rc) : base(rc) {}
  public override PercentageValue getPercentageOf(FormattingObject container) { return getPercentageOfWidthOfParent(container); }
}
