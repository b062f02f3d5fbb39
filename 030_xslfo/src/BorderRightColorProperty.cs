using xslfo.properties;

class BorderRightColorProperty : ColorProperty { // border_right_color
  const string name = "border-right-color";
  const short id = 53;
  public override short getId() { return id; }
  public override string getName() { return name; }
  public BorderRightColorProperty(PdfWriter rc) : base(rc) {}
}
