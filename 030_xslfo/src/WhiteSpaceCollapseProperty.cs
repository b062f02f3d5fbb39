/// <summary>
/// Builds "white-space-collapse" on KeywordProperty with the default "true". Unlike
/// PrecedenceProperty, it does not override getBooleanTrue, so the base class's version applies.
/// </summary>
internal class WhiteSpaceCollapseProperty : KeywordProperty {
	//ATTLIST
        public static string PropertyName() { return "white-space-collapse"; }
	public override short getId() { return 119; }
	public WhiteSpaceCollapseProperty(PdfWriter rc) : base(rc) {
	}

	public override void initialise(PdfWriter rc) {
            setSpecified(rc, WhiteSpaceCollapseProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "true";
	}

	public override string getName() { return PropertyName(); }

}
