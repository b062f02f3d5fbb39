/// <summary>
/// Extends PageWidthProperty as "page-width" with its own id and default. initialise records the
/// keyword "auto" through setSpecified.
/// </summary>
internal class PageWidthProperty2 : PageWidthProperty {
	//ATTLIST
	public static string PropertyName() { return "page-width"; }
        public override short getId() { return 192; }
	public PageWidthProperty2(PdfWriter rc) : base(rc) {
	}
        
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, PageWidthProperty2.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {return "auto";}

	public override string getName() { return PropertyName(); }
} // class
