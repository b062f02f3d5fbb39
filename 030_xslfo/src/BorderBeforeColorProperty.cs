using xslfo.properties;

class BorderBeforeColorProperty : ColorProperty { // border_before_color
  const string name = "border-before-color";
  const short id = 32;
  public override short getId() { return id; }
  public override string getName() { return name; }
  public BorderBeforeColorProperty(PdfWriter rc) : base(rc) {}
}
