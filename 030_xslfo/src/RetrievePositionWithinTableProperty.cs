/// <summary>
/// Declares "retrieve-position-within-table" with the default "first-starting-within-table".
/// initialise hands DefaultValue's string to setSpecified, and DefaultValue is public and static
/// and ignores its writer, so callers can read it without an instance.
/// </summary>
internal class RetrievePositionWithinTableProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "retrieve-position-within-table"; }
	public override short getId() { return 172; }
        
	public RetrievePositionWithinTableProperty(PdfWriter rc) : base(rc) {
                }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, RetrievePositionWithinTableProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "first-starting-within-table";
	}

	public override string getName() { return PropertyName(); }
} // class
