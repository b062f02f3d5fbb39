/// <summary>
/// Builds "widows" on FlagProperty with the default string "2". initialise hands DefaultValue's
/// result to setSpecified for the given writer.
/// </summary>
internal class WidowsProperty : FlagProperty { //ATTLIST
	public static string PropertyName() { return "widows"; }
	public override short getId() { return 143; }
	public WidowsProperty(PdfWriter rc) : base(rc) {
        }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, WidowsProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) { return "2"; }
	public override string getName() { return PropertyName(); }
} // class
