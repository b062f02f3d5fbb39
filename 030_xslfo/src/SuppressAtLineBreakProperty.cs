/// <summary>
/// Declares "suppress-at-line-break" with the default "auto". initialise passes DefaultValue's
/// constant to setSpecified, and DefaultValue is public and static, so callers can read it without
/// an instance.
/// </summary>
internal class SuppressAtLineBreakProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "suppress-at-line-break"; }
	public override short getId() { return 123; }
	public SuppressAtLineBreakProperty(PdfWriter rc) : base(rc) {
        }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, SuppressAtLineBreakProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "auto";
	}

	public override string getName() { return PropertyName(); }
} // class
