/// <summary>
/// Declares "format" with the default string "1". initialise passes it to setSpecified, and
/// DefaultValue returns the same literal for every writer.
/// </summary>
internal class FormatProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "format"; }
	public override short getId() { return 174; }
	public FormatProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, FormatProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "1";
	}
        
	public override string getName() { return PropertyName(); }

} // class
