/// <summary>
/// Declares "break-after" with the default "auto". initialise calls setSpecified with
/// DefaultValue's result, and that result is the same constant whatever writer is passed in.
/// </summary>
internal class BreakAfterProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "break-after"; }
        public override short getId() { return 137; }
        
	public BreakAfterProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, BreakAfterProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "auto";
	}

	public override string getName() { return PropertyName(); }
} // class
