using xslfo.properties;

class PaddingBottomProperty : RelativeLengthProperty { // padding_bottom
  const string name = "padding-bottom";
  const short id = 61;
  const string defaultValue = "0pt";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public PaddingBottomProperty(PdfWriter rc) : base(rc) {}
  public override PercentageValue getPercentageOf(FormattingObject container) { return getPercentageOfWidthOfParent(container); }
}
