/// <summary>
/// Builds "min-width" on RelativeLengthProperty with base arguments writer and 0. Its default comes
/// from xslfo.RenderingDefaults.MinimumWidth, so editing that shared value changes what initialise
/// passes to setSpecified.
/// </summary>
internal class MinWidthProperty : RelativeLengthProperty {
    public static string PropertyName() { return "min-width"; }
    public override short getId() { return 105; }
    public MinWidthProperty(PdfWriter rc) : base(rc, 0) { }
    public override void initialise(PdfWriter rc) {
        setSpecified(rc, MinWidthProperty.DefaultValue(rc));
    }
    public static string DefaultValue(PdfWriter rc) {
        return xslfo.RenderingDefaults.MinimumWidth;
    }
    
    public override string getName() { return PropertyName(); }
} // class
