using xslfo.properties;

class AlignmentAdjustProperty : Property { // alignment_adjust
  const string name = "alignment-adjust";
  const short id = 91;
  const string defaultValue = "auto";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public AlignmentAdjustProperty(PdfWriter rc) : base(rc) {}
}
