/// <summary>
/// Declares "force-page-count" with the default "auto". initialise hands DefaultValue's constant to
/// setSpecified, and the writer passed to DefaultValue is not read.
/// </summary>
internal class ForcePageCountProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "force-page-count"; }
        public override short getId() { return 183; }
        
	public ForcePageCountProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, ForcePageCountProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "auto";
	}

	public override string getName() { return PropertyName(); }
} // class
