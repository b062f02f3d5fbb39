/// <summary>
/// Declares "blank-or-not-blank" with the default "any". initialise hands DefaultValue's result to
/// setSpecified, and DefaultValue ignores its writer argument, so every instance receives the same
/// string.
/// </summary>
internal class BlankOrNotBlankProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "blank-or-not-blank"; }
        public override short getId() { return 178; }
	public BlankOrNotBlankProperty(PdfWriter rc) : base(rc) {
    }
	public override void initialise(PdfWriter rc) {
		setSpecified(rc, BlankOrNotBlankProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) { return "any"; }
	public override string getName() { return PropertyName(); }
} // class
