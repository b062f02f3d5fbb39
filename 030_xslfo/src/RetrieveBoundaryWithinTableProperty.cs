/// <summary>
/// Declares "retrieve-boundary-within-table" with the default "table". initialise hands that string
/// to setSpecified, and DefaultValue ignores its writer argument, so the default is the same for
/// every instance and writer.
/// </summary>
internal class RetrieveBoundaryWithinTableProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "retrieve-boundary-within-table"; }
	public override short getId() { return 173; }
        
	public RetrieveBoundaryWithinTableProperty(PdfWriter rc) : base(rc) {
                }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, RetrieveBoundaryWithinTableProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "table";
	}

	public override string getName() { return PropertyName(); }
} // class
