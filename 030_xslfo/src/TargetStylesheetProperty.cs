/// <summary>
/// Names the "target-stylesheet" property with a fixed id. It overrides neither initialise nor any
/// default value.
/// </summary>
internal class TargetStylesheetProperty : xslfo.properties.Property {
    //ATTLIST
    public static string PropertyName() { return "target-stylesheet"; }
    public override short getId() { return 167; }
    public TargetStylesheetProperty(PdfWriter rc) : base(rc) {
    }
    public override string getName() { return PropertyName(); }
} // class
