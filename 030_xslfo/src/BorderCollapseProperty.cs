/// <summary>
/// Supplies "border-collapse", whose initialise passes the default "collapse" to setSpecified.
/// DefaultValue is public and static, so other code can read that default without creating an
/// instance.
/// </summary>
internal class BorderCollapseProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "border-collapse"; }
	public override short getId() { return 197; }
	public BorderCollapseProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
		setSpecified(rc, BorderCollapseProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "collapse";
	}
	public override string getName() { return PropertyName(); }
} // class
