/// <summary>
/// Declares "text-decoration-underline", whose DefaultValue returns an empty string, not null.
/// initialise passes it to setSpecified just as the overline and line-through properties do.
/// </summary>
internal class TextDecorationUnderlineProperty : xslfo.properties.Property {
    //ATTLIST

    public static string PropertyName() { return "text-decoration-underline"; }
    public override short getId() { return 124; }
    public TextDecorationUnderlineProperty(PdfWriter rc) : base(rc) {
    }
    public override void initialise(PdfWriter rc) {
        setSpecified(rc, TextDecorationUnderlineProperty.DefaultValue(rc));
    }
    public static string DefaultValue(PdfWriter rc) {
        return "";
    }
    public override string getName() { return PropertyName(); }
} // class
