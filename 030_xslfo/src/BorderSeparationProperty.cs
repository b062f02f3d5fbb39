/// <summary>
/// Builds "border-separation" on SpacePairProperty, replacing only the name, the id and the
/// default. initialise passes "0pt" from DefaultValue to setSpecified, while other behaviour comes
/// from the base class.
/// </summary>
internal class BorderSeparationProperty : SpacePairProperty {
	//ATTLIST
	public static string PropertyName() { return "border-separation"; }
	public override short getId() { return 199; }
        
	public BorderSeparationProperty(PdfWriter rc) : base(rc) {
        }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, BorderSeparationProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "0pt";
	}
	public override string getName() { return PropertyName(); }
} // class
