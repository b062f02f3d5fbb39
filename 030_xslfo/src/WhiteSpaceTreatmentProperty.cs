/// <summary>
/// Declares "white-space-treatment" with the default "ignore-if-surrounding-linefeed". initialise
/// passes that string to setSpecified, and getName appearing before initialise makes no difference,
/// since C# does not depend on member declaration order.
/// </summary>
internal class WhiteSpaceTreatmentProperty : xslfo.properties.Property {

    // ATTLIST        
    public static string PropertyName() { return "white-space-treatment"; }
    public override short getId() { return 115; }
    public WhiteSpaceTreatmentProperty(PdfWriter rc) : base(rc) {

    }
    public override string getName() { return PropertyName(); }
    public override void initialise(PdfWriter rc) {
        setSpecified(rc, WhiteSpaceTreatmentProperty.DefaultValue(rc));
    }
    public static string DefaultValue(PdfWriter rc) {
        return "ignore-if-surrounding-linefeed";
    }
} // class
