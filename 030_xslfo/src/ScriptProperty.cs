using xslfo.properties;

class ScriptProperty : Property { // script
  const string name = "script";
  const short id = 74;
  const string defaultValue = "auto";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public ScriptProperty(PdfWriter rc) : base(rc) {}
}
