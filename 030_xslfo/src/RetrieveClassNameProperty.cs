/// <summary>
/// Declares "retrieve-class-name", whose DefaultValue returns null. initialise forwards that null
/// to setSpecified unchanged, so the stored default is null until another value is set.
/// </summary>
internal class RetrieveClassNameProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "retrieve-class-name"; }
	public override short getId() { return 169; }
        
	public RetrieveClassNameProperty(PdfWriter rc) : base(rc) {
    }
	public override void initialise(PdfWriter rc) {
        setSpecified(rc, RetrieveClassNameProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return null;
	}

	public override string getName() { return PropertyName(); }
} // class
