using xslfo.properties;

class BottomProperty : AutoLengthProperty { // bottom
  const string name = "bottom";
  const short id = 6;
  const string defaultValue = "auto";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BottomProperty(PdfWriter rc) : base(rc) {}
  public override PercentageValue getPercentageOf(FormattingObject container) { return getPercentageOfHeightOfParent(container); }
}
