/// <summary>
/// Declares "break-before" with the default "auto". DefaultValue returns that constant without
/// using its writer, and initialise stores it through setSpecified on the writer it was given.
/// </summary>
internal class BreakBeforeProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "break-before"; }
	public override short getId() { return 138; }
        
	public BreakBeforeProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, BreakBeforeProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "auto";
	}

	public override string getName() { return PropertyName(); }
} // class
