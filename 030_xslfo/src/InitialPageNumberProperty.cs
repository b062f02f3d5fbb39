/// <summary>
/// Declares "initial-page-number" with the keyword default "auto" rather than a number. initialise
/// passes that string to setSpecified, and DefaultValue ignores its writer.
/// </summary>
internal class InitialPageNumberProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "initial-page-number"; }
	public override short getId() { return 184; }
        
	public InitialPageNumberProperty(PdfWriter rc) : base(rc) {
    }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, InitialPageNumberProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "auto";
	}

	public override string getName() { return PropertyName(); }
} // class
