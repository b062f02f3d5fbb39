/// <summary>
/// Builds "max-width" on NoneLengthProperty and passes the writer and 0 to the base. initialise
/// stores the keyword default "none" through setSpecified.
/// </summary>
internal class MaxWidthProperty : NoneLengthProperty {
    public static string PropertyName() { return "max-width"; }
    public override short getId() { return 103; }
    public MaxWidthProperty(PdfWriter rc) : base(rc, 0) { }
    public override void initialise(PdfWriter rc) {
        setSpecified(rc, MaxWidthProperty.DefaultValue(rc));
    }
    public static string DefaultValue(PdfWriter rc) { return "none"; }
    public override string getName() { return PropertyName(); }
} // class
