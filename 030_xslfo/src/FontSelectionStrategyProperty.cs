using xslfo.properties;

class FontSelectionStrategyProperty : KeywordProperty { // font_selection_strategy
  const string name = "font-selection-strategy";
  const short id = 65;
  const string defaultValue = "auto";
  public static string FontSelectionStrategyDefault(PdfWriter rc) { return defaultValue; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, FontSelectionStrategyDefault(rc)); }
  public override string getName() { return name; }
  public FontSelectionStrategyProperty(PdfWriter rc) : base(rc) {}
}
