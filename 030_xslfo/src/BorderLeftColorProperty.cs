using xslfo.properties;

class BorderLeftColorProperty : ColorProperty { // border_left_color
  const string name = "border-left-color";
  const short id = 50;
  public override short getId() { return id; }
  public override string getName() { return name; }
  public BorderLeftColorProperty(PdfWriter rc) : base(rc) {}
}
