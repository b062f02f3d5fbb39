/// <summary>
/// Builds "width" on AutoLengthProperty, passing the writer and 0 to the base constructor.
/// initialise records the keyword default "auto" through setSpecified.
/// </summary>
internal class WidthProperty : AutoLengthProperty {

	//ATTLIST
	public static string PropertyName() { return "width"; }
	public override short getId() { return 108; }
	public WidthProperty(PdfWriter rc) : base(rc, 0) {
        }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, WidthProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "auto";
	}

	public override string getName() { return PropertyName(); }
} // class
