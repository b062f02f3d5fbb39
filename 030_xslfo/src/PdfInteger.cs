/// <summary>
/// Stores an integer as a long and writes it with WriteLong. The float constructor truncates toward
/// zero through an int cast, so 2.9f becomes 2.
/// </summary>
class PdfInteger : PdfValue {
	private long value;
	
	public PdfInteger(int _n) {
		value = (long)_n;
	}
	
	public PdfInteger(long _n) {
		value = _n;
	}
    
    public PdfInteger(float _n) {
        value = (int)_n;
    }
	
	public override void writeAsPDF(PdfWriter rc) {
		rc.WriteLong(value);
	}	
}
