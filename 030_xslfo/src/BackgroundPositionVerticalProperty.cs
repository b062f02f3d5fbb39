using xslfo.properties;

class BackgroundPositionVerticalProperty : VerticalPositionProperty { // background_position_vertical
  const string name = "background-position-vertical";
  const short id = 31;
  const string defaultValue = "0%";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BackgroundPositionVerticalProperty(PdfWriter rc) : base(rc) {}
}
