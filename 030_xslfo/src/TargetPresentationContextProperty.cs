/// <summary>
/// Names the "target-presentation-context" property with a fixed short id. No default is set,
/// because initialise is left as inherited from Property.
/// </summary>
internal class TargetPresentationContextProperty : xslfo.properties.Property {
    //ATTLIST
    public static string PropertyName() { return "target-presentation-context"; }
    public override short getId() { return 165; }
    public TargetPresentationContextProperty(PdfWriter rc) : base(rc) {
    }
    public override string getName() { return PropertyName(); }
} // class
