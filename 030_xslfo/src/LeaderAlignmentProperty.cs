/// <summary>
/// Declares "leader-alignment" with the default "none". initialise passes DefaultValue's result to
/// setSpecified, and DefaultValue returns that string whatever writer it receives.
/// </summary>
internal class LeaderAlignmentProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "leader-alignment"; }
	public override short getId() { return 148; }
	public LeaderAlignmentProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, LeaderAlignmentProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "none";
	}

	public override string getName() { return PropertyName(); }
} // class
