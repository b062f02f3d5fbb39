using xslfo.properties;

class CountryProperty : Property { // country
  const string name = "country";
  const short id = 72;
  const string defaultValue = "none";
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, defaultValue); }
  public override string getName() { return name; }
  public CountryProperty(PdfWriter rc) : base(rc) {}
}
