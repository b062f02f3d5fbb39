/// <summary>
/// Declares "linefeed-treatment" with the default "treat-as-space". initialise passes
/// DefaultValue's constant to setSpecified, and the writer given to DefaultValue is not used.
/// </summary>
internal class LinefeedTreatmentProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "linefeed-treatment"; }
	public override short getId() { return 114; }
	public LinefeedTreatmentProperty(PdfWriter rc) : base(rc) {
        }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, LinefeedTreatmentProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "treat-as-space";
	}

	public override string getName() { return PropertyName(); }
} // class
