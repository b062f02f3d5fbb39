using xslfo.properties;

class BorderTopColorProperty : ColorProperty { // border_top_color
  const string name = "border-top-color";
  const short id = 44;
  public override short getId() { return id; }
  public override string getName() { return name; }
  public BorderTopColorProperty(PdfWriter rc) : base(rc) {}
}
