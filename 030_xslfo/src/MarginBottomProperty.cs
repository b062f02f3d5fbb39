using xslfo.properties;

class MarginBottomProperty : AutoLengthProperty { // margin_bottom
  const string name = "margin-bottom";
  const short id = 81;
  const string defaultValue = "0pt";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public MarginBottomProperty(PdfWriter rc) : base(rc) {}
  public override PercentageValue getPercentageOf(FormattingObject container) { return getPercentageOfWidthOfParent(container); }
}
