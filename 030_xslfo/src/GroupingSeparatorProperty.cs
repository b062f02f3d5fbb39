/// <summary>
/// Declares "grouping-separator", whose DefaultValue returns null. initialise passes that null
/// straight to setSpecified without checking it, so setSpecified must accept a null value.
/// </summary>
internal class GroupingSeparatorProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "grouping-separator"; }
	public override short getId() { return 175; }
	public GroupingSeparatorProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, GroupingSeparatorProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return null;
	}

        public override string getName() { return PropertyName(); }
} // class
