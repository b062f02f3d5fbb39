/// <summary>
/// Holds an int array, either given directly or taken from an IntRect, and writes it
/// space-separated between the writer's prefix and suffix bytes. Trailer bytes are inserted before
/// every 16th value after the first.
/// </summary>
class PdfIntArray : PdfValue {
    
    private int[] values;
    
    public PdfIntArray(int[] v) {
        this.values = v;
    }
       
    /// <summary>
    /// Order is left, top, width, height: a size, not a second corner.
    /// </summary>
    public PdfIntArray(IntRect box) {
        values = new int[4];
        values[0] = box.Left;
        values[1] = box.Top;
        values[2] = box.Width();
        values[3] = box.Height();
    }
    
    public override void writeAsPDF(PdfWriter rc) {
        rc.WritePrefixBytes();
               
        for(int _i=0; _i<values.Length; _i++) 
        {
            if (_i > 0)
            {
                rc.WriteSpace();
            }
            // The trailer bytes come after the space, before items 16, 32 and so on. With 20
            // values, the break happens once, before the 17th.
            if ( _i != 0 && _i % 16 == 0 )
            {
                rc.WriteTrailerBytes();
            }
            rc.WriteInt( values[_i] );
        }
                
        rc.WriteSuffixBytes();
    }
    
    public void SetValues(int[] _v)
    {
        values = _v;
    }
    
    public int[] GetValues() {
        return values;
    }
}
