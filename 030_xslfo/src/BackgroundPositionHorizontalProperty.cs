using xslfo.properties;

class BackgroundPositionHorizontalProperty : HorizontalPositionProperty { // background_position_horizontal
  const string name = "background-position-horizontal";
  const short id = 30;
  const string defaultValue = "0%";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BackgroundPositionHorizontalProperty(PdfWriter rc) : base(rc) {}
}
