/// <summary>
/// Stores a real number as a float and writes it with WriteFloat. The double constructor narrows to
/// float, so extra precision is lost.
/// </summary>
class PdfReal : PdfValue {
	private float value;
	
	public PdfReal(float n) {
		value = n;
	}
    
    public PdfReal(double n) {
        value = (float)n;
    }
	
	public override void writeAsPDF(PdfWriter rc) {
		rc.WriteFloat(value);
	}	
}
