/// <summary>
/// Declares "text-transform" with the default "none". initialise hands that string to setSpecified,
/// and DefaultValue returns the same constant whatever writer it is given, so every instance shares
/// it.
/// </summary>
internal class TextTransformProperty : xslfo.properties.Property {
    //ATTLIST

    public static string PropertyName() { return "text-transform"; }
    public override short getId() { return 128; }
    public TextTransformProperty(PdfWriter rc) : base(rc) {
    }
    public override void initialise(PdfWriter rc) {
        setSpecified(rc, TextTransformProperty.DefaultValue(rc));
    }
    public static string DefaultValue(PdfWriter rc) {
        return "none";
    }

    public override string getName() { return PropertyName(); }
} // class
