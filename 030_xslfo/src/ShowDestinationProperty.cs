/// <summary>
/// Names the "show-destination" property with a fixed short id. It sets no default, so initialise
/// is inherited from Property.
/// </summary>
internal class ShowDestinationProperty : xslfo.properties.Property {
    //ATTLIST
    public static string PropertyName() { return "show-destination"; }
    public override short getId() { return 162; }
    public ShowDestinationProperty(PdfWriter rc) : base(rc) {
    }
    public override string getName() { return PropertyName(); }
} // class
