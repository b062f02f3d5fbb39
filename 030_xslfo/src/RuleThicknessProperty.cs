/// <summary>
/// Builds "rule-thickness" on LengthOrAutoProperty with the default "1.0pt". initialise passes that
/// length string, not "auto", to setSpecified for the given writer.
/// </summary>
internal class RuleThicknessProperty : LengthOrAutoProperty {
	//ATTLIST
	public static string PropertyName() { return "rule-thickness"; }
	public override short getId() { return 153; }        
	public RuleThicknessProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, RuleThicknessProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) { return "1.0pt"; }
	public override string getName() { return PropertyName(); }
} // class
