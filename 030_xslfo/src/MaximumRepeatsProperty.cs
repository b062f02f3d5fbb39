/// <summary>
/// Builds on NoLimitProperty. The name "maximum-repeats" comes from the static IsUnlimited, which
/// getName returns, and initialise passes the default "no-limit" to setSpecified.
/// </summary>
internal class MaximumRepeatsProperty : NoLimitProperty {
	//ATTLIST
	public static string IsUnlimited() { return "maximum-repeats"; }
	public override short getId() { return 187; }
	public MaximumRepeatsProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, MaximumRepeatsProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "no-limit";
	}

	public override string getName() { return IsUnlimited(); }
} // class
