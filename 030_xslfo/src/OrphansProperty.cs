/// <summary>
/// Builds "orphans" on FlagProperty with the default string "2". initialise passes that value from
/// DefaultValue to setSpecified for the given writer.
/// </summary>
internal class OrphansProperty : FlagProperty { //ATTLIST
	public static string PropertyName() { return "orphans"; }
	public override short getId() { return 142; }
	public OrphansProperty(PdfWriter rc) : base(rc) {
        }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, OrphansProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) { return "2"; }
	public override string getName() { return PropertyName(); }
} // class
