using xslfo.properties;

class BorderAfterColorProperty : ColorProperty { // border_after_color
  const string name = "border-after-color";
  const short id = 35;
  public override short getId() { return id; }
  public override string getName() { return name; }
  public BorderAfterColorProperty(PdfWriter rc) : base(rc) {}
}
