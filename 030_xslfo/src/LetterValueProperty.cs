/// <summary>
/// Declares "letter-value" with the default "auto". initialise passes DefaultValue's result to
/// setSpecified, and the same string is returned for any writer.
/// </summary>
internal class LetterValueProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "letter-value"; }
	public override short getId() { return 177; }
        
	public LetterValueProperty(PdfWriter rc) : base(rc) {
        }
	public override void initialise(PdfWriter rc) {
		setSpecified(rc, LetterValueProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) { return "auto"; }
        
	public override string getName() { return PropertyName(); }
} // class
