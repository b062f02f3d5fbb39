/// <summary>
/// Builds "text-indent" on RelativeLengthProperty, passing the writer and 0 to the base
/// constructor. initialise records the default "0pt" through setSpecified.
/// </summary>
internal class TextIndentProperty : RelativeLengthProperty {
	//ATTLIST
	public static string PropertyName() { return "text-indent"; }
	public override short getId() { return 118; }
	public TextIndentProperty(PdfWriter rc) : base(rc, 0) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, TextIndentProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "0pt";
	}

	public override string getName() { return PropertyName(); }
} // class
