/// <summary>
/// Declares "text-shadow" with the default "none". initialise passes DefaultValue's result to
/// setSpecified, and DefaultValue is public and static and does not read its writer.
/// </summary>
internal class TextShadowProperty : xslfo.properties.Property {
    //ATTLIST

    public static string PropertyName() { return "text-shadow"; }
    public override short getId() { return 127; }
    public TextShadowProperty(PdfWriter rc) : base(rc) {
    }
    public override void initialise(PdfWriter rc) {
        setSpecified(rc, TextShadowProperty.DefaultValue(rc));
    }
    public static string DefaultValue(PdfWriter rc) {
        return "none";
    }


    public override string getName() { return PropertyName(); }
} // class
