/// <summary>
/// Writes a bool array as PDF true/false keywords between the writer's prefix and suffix bytes. The
/// array is held by reference and can be swapped through SetValues.
/// </summary>
class PdfBoolArray : PdfValue {
    private bool[] values;
        
    public PdfBoolArray(bool[] _v) {
        values = _v;
    }
    
    public override void writeAsPDF(PdfWriter rc) {
        rc.WritePrefixBytes();
                
        for(int i=0;i<values.Length;i++) 
        {
            // A space goes only between items, so {true, false} gives "true false" with no
            // trailing space, and an empty array writes just the prefix and suffix.
            if (i>0) rc.WriteSpace();
            
            if ( values[i] ) 
            {
                rc.WriteString("true");
            } 
            else 
            {
                rc.WriteString("false");
            }
        }
                
        rc.WriteSuffixBytes();
    }
    
    public void SetValues(bool[] _v) {
        values = _v;
    }
    
    public bool[] GetValues() {
        return values;
    }
}
