/// <summary>
/// Names the "switch-to" property with a fixed id. It sets no default, and its constructor only
/// forwards the writer.
/// </summary>
internal class SwitchToProperty : xslfo.properties.Property {
    //ATTLIST
    public static string PropertyName() { return "switch-to"; }
    public override short getId() { return 164; }
    public SwitchToProperty(PdfWriter rc) : base(rc) {
    }
    public override string getName() { return PropertyName(); }
} // class
