/// <summary>
/// Declares "reference-orientation" with the default string "0". initialise passes it to
/// setSpecified, and DefaultValue does not read the writer, so every instance receives the same
/// default.
/// </summary>
internal class ReferenceOrientationProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "reference-orientation"; }
	public override short getId() { return 146; }        
	public ReferenceOrientationProperty(PdfWriter rc) : base(rc) {
        }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, ReferenceOrientationProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) { return "0"; }
	public override string getName() { return PropertyName(); }
} // class
