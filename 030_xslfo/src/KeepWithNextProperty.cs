/// <summary>
/// Defines "keep-with-next" on KeepTogetherGroupProperty. getName returns the static GetWithinLine
/// string, and initialise passes DefaultValue's "auto" to setSpecified.
/// </summary>
internal class KeepWithNextProperty : KeepTogetherGroupProperty {
	//ATTLIST
	public static string GetWithinLine() { return "keep-with-next"; }
	public override short getId() { return 140; }
	public KeepWithNextProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, KeepWithNextProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "auto";
	}
	public override string getName() { return GetWithinLine(); }
} // class
