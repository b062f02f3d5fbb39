using xslfo.properties;

class FontFamilyProperty : Property { // font_family
  const string name = "font-family";
  const short id = 64;
  public static string FontFamilyDefault(PdfWriter rc) { return rc != null ? rc.GetUserAgent().DefaultFontFamily : xslfo.UserAgent.DefaultFontFamily; }
  public override short getId() { return id; }
  public override void initialise(PdfWriter rc) { setSpecified(rc, FontFamilyDefault(rc)); }
  public override string getName() { return name; }
  public FontFamilyProperty(PdfWriter rc) : base(rc) {}
}
