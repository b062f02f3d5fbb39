/// <summary>
/// Indirect object that writes an object start with its number, then its value if it has one, then
/// trailer bytes and the end marker. The base constructor is given 0.
/// </summary>
class PdfNumberedObject : PdfIndirectObject, System.ICloneable {
	private PdfValue value;
	
	public PdfNumberedObject(PdfValue p) : base(0) {
		this.value = p;
	}

	// objectname <</ object_params>> [obj] endobj
	public override void writeAsPDF(PdfWriter rc) {	
		rc.WriteObjectStart(getNumber());	
			
		// A null value still produces a complete but empty object.
		if (this.value != null) 
		{
            value.writeAsPDF( rc );
		}
	
		rc.WriteTrailerBytes();
		rc.WriteEndObject();
	}
    
    public override System.Object Clone(){ 
    return base.Clone();
    }  
}
