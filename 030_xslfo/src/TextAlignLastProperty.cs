/// <summary>
/// Declares "text-align-last" with the default "relative". initialise passes DefaultValue's result
/// to setSpecified, and DefaultValue ignores its writer, so every instance gets the same string.
/// </summary>
internal class TextAlignLastProperty : xslfo.properties.Property {

	//ATTLIST
	public static string PropertyName() { return "text-align-last"; }
	public override short getId() { return 117; }
	public TextAlignLastProperty(PdfWriter rc) : base(rc) {        	
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, TextAlignLastProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "relative";
	}

	public override string getName() { return PropertyName(); }
} // class
