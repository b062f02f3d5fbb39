/// <summary>
/// Declares "text-decoration-line-through", whose DefaultValue returns an empty string rather than
/// null. initialise passes that empty string to setSpecified, matching the overline and underline
/// properties, which use the same default.
/// </summary>
internal class TextDecorationLineThroughProperty : xslfo.properties.Property {
    //ATTLIST

    public static string PropertyName() { return "text-decoration-line-through"; }
    public override short getId() { return 126; }
    public TextDecorationLineThroughProperty(PdfWriter rc) : base(rc) {
    }
    public override void initialise(PdfWriter rc) {
        setSpecified(rc, TextDecorationLineThroughProperty.DefaultValue(rc));
    }
    public static string DefaultValue(PdfWriter rc) {
        return "";
    }

    public override string getName() { return PropertyName(); }
} // class
