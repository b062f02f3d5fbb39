using xslfo.properties;

class BaselineShiftProperty : BaselineShiftProperty2 { // baseline_shift
  const string name = "baseline-shift";
  const short id = 93;
  const string defaultValue = "baseline";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public BaselineShiftProperty(PdfWriter rc) : base(rc) {}
}
