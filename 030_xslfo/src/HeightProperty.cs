using xslfo.properties;

class HeightProperty : AutoLengthProperty { // height
  const string name = "height";
  const short id = 100;
  const string defaultValue = "auto";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public HeightProperty(PdfWriter rc) : base(rc) {}
  public override PercentageValue getPercentageOf(FormattingObject container) { return getPercentageOfHeightOfParent(container); }
}
