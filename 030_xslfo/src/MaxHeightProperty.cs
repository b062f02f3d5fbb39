/// <summary>
/// Builds "max-height" on RelativeLengthProperty and passes the writer and 1 to the base
/// constructor. initialise records the default "0pt" through setSpecified.
/// </summary>
internal class MaxHeightProperty : RelativeLengthProperty {
    //ATTLIST
    public static string PropertyName() { return "max-height"; }
    public override short getId() { return 102; }

    public MaxHeightProperty(PdfWriter rc) : base(rc, 1) { }

    public override void initialise(PdfWriter rc) {
        setSpecified(rc, MaxHeightProperty.DefaultValue(rc));
    }
    public static string DefaultValue(PdfWriter rc) { return "0pt"; }

    public override string getName() { return PropertyName(); }
} // class
