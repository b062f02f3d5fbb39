using xslfo.properties;

class LeaderLengthProperty : LengthRangeProperty { // leader_length
  const string name = "leader-length";
  const short id = 151;
  public override short getId() { return id; }
  /// <summary>
  /// leader-length starts as minimum 0pt, optimum 12pt and maximum 100% (XSL 1.1, 7.22.4).
  /// </summary>
  public override void initialise(PdfWriter rc) {
    @get(281).setSpecified(rc, "0pt");
    @get(283).setSpecified(rc, "12pt");
    @get(282).setSpecified(rc, "100%");
  }
  public override string getName() { return name; }
  public LeaderLengthProperty(PdfWriter rc) : base(rc) {}
  public override PercentageValue getPercentageOf(FormattingObject container) { return getPercentageOfWidthOfParent(container); }
}
