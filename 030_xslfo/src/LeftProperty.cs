using xslfo.properties;

class LeftProperty : AutoLengthProperty { // left
  const string name = "left";
  const short id = 7;
  const string defaultValue = "auto";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public LeftProperty(PdfWriter rc) : base(rc) {}
  public override PercentageValue getPercentageOf(FormattingObject container) { return getPercentageOfWidthOfParent(container); }
}
