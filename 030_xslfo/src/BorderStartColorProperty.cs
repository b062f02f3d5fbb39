using xslfo.properties;

class BorderStartColorProperty : ColorProperty { // border_start_color
  const string name = "border-start-color";
  const short id = 38;
  public override short getId() { return id; }
  public override string getName() { return name; }
  public BorderStartColorProperty(PdfWriter rc) : base(rc) {}
}
