/// <summary>
/// Declares "text-decoration-overline" with an empty-string default. initialise hands that string
/// from DefaultValue to setSpecified, the same pattern the line-through and underline properties
/// follow with their defaults.
/// </summary>
internal class TextDecorationOverlineProperty : xslfo.properties.Property {
    //ATTLIST     
    public static string PropertyName() { return "text-decoration-overline"; }
    public override short getId() { return 125; }
    public TextDecorationOverlineProperty(PdfWriter rc) : base(rc) {        
    }
    public override void initialise(PdfWriter rc) {
        setSpecified(rc, TextDecorationOverlineProperty.DefaultValue(rc));
    }
    public static string DefaultValue(PdfWriter rc) {
        return "";
    }
    
    public override string getName() { return PropertyName(); }
} // class
