/// <summary>
/// Declares "retrieve-position" with the default "first-starting-within-page". initialise passes
/// that constant to setSpecified, and DefaultValue returns it without consulting the writer it is
/// given.
/// </summary>
internal class RetrievePositionProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "retrieve-position"; }
	public override short getId() { return 170; }
	public RetrievePositionProperty(PdfWriter rc) : base(rc) {
        }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, RetrievePositionProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "first-starting-within-page";
	}

	public override string getName() { return PropertyName(); }
} // class
