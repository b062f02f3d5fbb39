/// <summary>
/// Builds "extent" on RefersLengthProperty with the default "0.0pt". initialise passes that string
/// to setSpecified, and DefaultValue does not depend on the writer argument.
/// </summary>
internal class ExtentProperty : RefersLengthProperty {
	//ATTLIST
	public static string PropertyName() { return "extent"; }
	public override short getId() { return 181; }
	public ExtentProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, ExtentProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "0.0pt";
	}
	public override string getName() { return PropertyName(); }
} // class
