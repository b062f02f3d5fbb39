/// <summary>
/// Declares "marker-class-name", whose DefaultValue returns null. initialise passes that null to
/// setSpecified with no check, so until a value is set elsewhere the stored default is null.
/// </summary>
internal class MarkerClassNameProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "marker-class-name"; }
        public override short getId() { return 168; }
        
	public MarkerClassNameProperty(PdfWriter rc) : base(rc) {
    }
	public override void initialise(PdfWriter rc) {
        setSpecified(rc, MarkerClassNameProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return null;
	}

	public override string getName() { return PropertyName(); }
} // class
