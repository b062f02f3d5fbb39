using xslfo.properties;

class BorderEndColorProperty : ColorProperty { // border_end_color
  const string name = "border-end-color";
  const short id = 41;
  public override short getId() { return id; }
  public override string getName() { return name; }
  public BorderEndColorProperty(PdfWriter rc) : base(rc) {}
}
