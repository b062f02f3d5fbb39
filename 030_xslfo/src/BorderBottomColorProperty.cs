using xslfo.properties;

class BorderBottomColorProperty : ColorProperty { // border_bottom_color
  const string name = "border-bottom-color";
  const short id = 47;
  public override short getId() { return id; }
  public override string getName() { return name; }
  public BorderBottomColorProperty(PdfWriter rc) : base(rc) {}
}
