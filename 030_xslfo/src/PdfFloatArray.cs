/// <summary>
/// Writes a float array as space-separated numbers through WriteFloat, between the writer's prefix
/// and suffix bytes. SetValues replaces the array, which is held by reference.
/// </summary>
class PdfFloatArray : PdfValue {
    private float[] values;
        
    public PdfFloatArray(float[] _v) {
        values = _v;
    }
    
    public override void writeAsPDF(PdfWriter rc) {
        rc.WritePrefixBytes();
                
        for(int i=0;i<values.Length;i++) {
            if (i>0) rc.WriteSpace();
            rc.WriteFloat(values[i]);
        }
                
        rc.WriteSuffixBytes();
    }
    
    public void SetValues(float[] _v) {
        values = _v;
    }
    
    public float[] GetValues() {
        return values;
    }
}
