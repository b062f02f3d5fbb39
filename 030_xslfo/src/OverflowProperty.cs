/// <summary>
/// Declares "overflow" with the default "auto". initialise passes DefaultValue's constant to
/// setSpecified, and DefaultValue is public and static, so callers can read it without an instance.
/// </summary>
internal class OverflowProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "overflow"; }
	public override short getId() { return 145; }
        
	public OverflowProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, OverflowProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "auto";
	}

	public override string getName() { return PropertyName(); }
} // class
