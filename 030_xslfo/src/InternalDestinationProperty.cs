/// <summary>
/// Names the "internal-destination" property with a fixed short id. It sets no default and
/// overrides nothing beyond the name and the id.
/// </summary>
internal class InternalDestinationProperty : xslfo.properties.Property {
    //ATTLIST
    public static string PropertyName() { return "internal-destination"; }
    public override short getId() { return 161; }
    public InternalDestinationProperty(PdfWriter rc) : base(rc) {        
    }
    public override string getName() { return PropertyName(); }
} // class
