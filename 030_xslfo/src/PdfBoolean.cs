/// <summary>
/// Immutable PDF boolean with the two shared instances TrueValue and FalseValue. The private
/// constructor prevents any others, and writeAsPDF emits the matching keyword.
/// </summary>
class PdfBoolean : PdfValue {
	private bool value;
	
	private PdfBoolean(bool v) {
		value = v;
	}
	
	public override void writeAsPDF(PdfWriter rc) {
		if ( value )
        {
			rc.WriteString("true");
		}
        else
        {
			rc.WriteString("false");
		}
	}
		
	public static readonly PdfBoolean TrueValue = new PdfBoolean(true);
	public static readonly PdfBoolean FalseValue = new PdfBoolean(false);
}
