/// <summary>
/// Extends PageHeightProperty as "page-height", replacing the id and the default. initialise passes
/// the keyword "auto", not a length, to setSpecified.
/// </summary>
internal class PageHeightProperty2 : PageHeightProperty {
    //ATTLIST
    public static string PropertyName() { return "page-height"; }
    public override short getId() { return 190; }

    public PageHeightProperty2(PdfWriter rc) : base(rc) {
    }
    public override void initialise(PdfWriter rc) {
        setSpecified(rc, PageHeightProperty2.DefaultValue(rc));
    }
    public static string DefaultValue(PdfWriter rc) {return "auto";}
        
    public override string getName() { return PropertyName(); }
} // class
