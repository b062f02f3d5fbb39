using xslfo.properties;

class RoleProperty : Property { // role
  const string name = "role";
  const short id = 2;
  const string defaultValue = "none";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public RoleProperty(PdfWriter rc) : base(rc) {}
}
