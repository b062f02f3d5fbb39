/// <summary>
/// Builds "min-height" on NoneLengthProperty, passing the writer and 1 to the base. initialise
/// records the default "0pt" through setSpecified.
/// </summary>
internal class MinHeightProperty : NoneLengthProperty {
    public static string PropertyName() { return "min-height"; }
    public override short getId() { return 104; }
    public MinHeightProperty(PdfWriter rc) : base(rc, 1) { }
    public override void initialise(PdfWriter rc) {
        setSpecified(rc, MinHeightProperty.DefaultValue(rc));
    }
    public static string DefaultValue(PdfWriter rc) { return "0pt"; }
    public override string getName() { return PropertyName(); }
} // class
