/// <summary>
/// Declares "leader-pattern" with the default "space". initialise hands that constant to
/// setSpecified, and DefaultValue is public and static, so callers can read it without an instance.
/// </summary>
internal class LeaderPatternProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "leader-pattern"; }
	public override short getId() { return 149; }
        
	public LeaderPatternProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, LeaderPatternProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "space";
	}

	public override string getName() { return PropertyName(); }
} // class
