/// <summary>
/// Declares "grouping-size" with a null default. initialise forwards the null from DefaultValue to
/// setSpecified unchanged, with no check or replacement value.
/// </summary>
internal class GroupingSizeProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "grouping-size"; }
	public override short getId() { return 176; }
	public GroupingSizeProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, GroupingSizeProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return null;
	}
        
	public override string getName() { return PropertyName(); }
} // class
