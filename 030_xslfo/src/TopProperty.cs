using xslfo.properties;

class TopProperty : AutoLengthProperty { // top
  const string name = "top";
  const short id = 4;
  const string defaultValue = "auto";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public TopProperty(PdfWriter rc) : base(rc) {}
  public override PercentageValue getPercentageOf(FormattingObject container) { return getPercentageOfHeightOfParent(container); }
}
