/// <summary>
/// Declares "retrieve-boundary" with the default "page-sequence". initialise passes DefaultValue's
/// result to setSpecified, and DefaultValue is public and static, so callers can read this default
/// without creating an instance.
/// </summary>
internal class RetrieveBoundaryProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "retrieve-boundary"; }
	public override short getId() { return 171; }
        
	public RetrieveBoundaryProperty(PdfWriter rc) : base(rc) {        
    }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, RetrieveBoundaryProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "page-sequence";
	}

	public override string getName() { return PropertyName(); }
} // class
