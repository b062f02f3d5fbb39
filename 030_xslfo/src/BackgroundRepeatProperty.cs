using xslfo.properties;

class BackgroundRepeatProperty : KeywordProperty { // background_repeat
  const string name = "background-repeat";
  const short id = 29;
  const string defaultValue = "repeat";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BackgroundRepeatProperty(PdfWriter rc) : base(rc) {}
}
