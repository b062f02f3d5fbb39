/// <summary>
/// Declares "wrap-option" with the default "wrap". initialise passes DefaultValue's constant to
/// setSpecified, and DefaultValue ignores its writer argument.
/// </summary>
internal class WrapOptionProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "wrap-option"; }
	public override short getId() { return 120; }
	public WrapOptionProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, WrapOptionProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "wrap";
	}

	public override string getName() { return PropertyName(); }
} // class
