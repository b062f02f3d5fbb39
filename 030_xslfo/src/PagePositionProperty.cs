/// <summary>
/// Declares "page-position" with the default "any". initialise hands that string to setSpecified,
/// and DefaultValue returns the same literal whatever writer is passed in.
/// </summary>
internal class PagePositionProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "page-position"; }
        public override short getId() { return 191; }
	public PagePositionProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, PagePositionProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "any";
	}

        public override string getName() { return PropertyName(); }
} // class
