/// <summary>
/// Defines "keep-with-previous" on KeepTogetherGroupProperty. Its name comes from the static
/// GetWithinLine, and initialise records the constant default "auto" via setSpecified.
/// </summary>
internal class KeepWithPreviousProperty : KeepTogetherGroupProperty {
	//ATTLIST
	public static string GetWithinLine() { return "keep-with-previous"; }
	public override short getId() { return 141; }
	public KeepWithPreviousProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, KeepWithPreviousProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "auto";
	}
	public override string getName() { return GetWithinLine(); }
} // class
