/// <summary>
/// Names the "external-destination" property and its fixed id. It overrides neither initialise nor
/// any default, so both stay as in Property.
/// </summary>
internal class ExternalDestinationProperty : xslfo.properties.Property {
    public static string PropertyName() { return "external-destination"; }
        public override short getId() { return 159; }
        
    public ExternalDestinationProperty(PdfWriter rc) : base(rc) {
    }
    public override string getName() { return PropertyName(); }
} // class
