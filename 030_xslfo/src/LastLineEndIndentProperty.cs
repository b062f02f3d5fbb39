/// <summary>
/// Builds "last-line-end-indent" on RelativeLengthProperty, using the base constructor that takes
/// only the writer. initialise passes the default "0pt" from DefaultValue to setSpecified.
/// </summary>
internal class LastLineEndIndentProperty : RelativeLengthProperty {
	//ATTLIST
	public static string PropertyName() { return "last-line-end-indent"; }
	public override short getId() { return 110; }
	public LastLineEndIndentProperty(PdfWriter rc) : base(rc) {}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, LastLineEndIndentProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "0pt";
	}

        public override string getName() { return PropertyName(); }
} // class
