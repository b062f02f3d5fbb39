/// <summary>
/// Names the "indicate-destination" property with a fixed short id. No default is set, because
/// initialise is left as inherited from Property.
/// </summary>
internal class IndicateDestinationProperty : xslfo.properties.Property {
    //ATTLIST
    public static string PropertyName() { return "indicate-destination"; }
    public override short getId() { return 160; }
    
    public IndicateDestinationProperty(PdfWriter rc) : base(rc) {        
    }
    public override string getName() { return PropertyName(); }
} // class
