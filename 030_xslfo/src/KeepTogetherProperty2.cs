/// <summary>
/// Defines "keep-together" on KeepTogetherGroupProperty. The name string comes from the static
/// GetWithinLine, which getName returns, and initialise stores the default "auto" through
/// setSpecified.
/// </summary>
internal class KeepTogetherProperty2 : KeepTogetherGroupProperty {
	//ATTLIST
	public static string GetWithinLine() { return "keep-together"; }
	public override short getId() { return 139; }
	public KeepTogetherProperty2(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, KeepTogetherProperty2.DefaultValue(rc));
	}
            
	public static string DefaultValue(PdfWriter rc) { return "auto"; }
	public override string getName() { return GetWithinLine(); }
} // class
