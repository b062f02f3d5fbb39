/// <summary>
/// Writes the array between prefix and suffix bytes. Each IPdfWritable entry writes itself; other
/// entries are skipped, and no separator is written between entries.
/// </summary>
class PdfObjectArray2 : PdfValue {

    private object[] values;
        
    public PdfObjectArray2(object[] _v) {
        values = _v;
    }
    
    public override void writeAsPDF(PdfWriter rc) {
        rc.WritePrefixBytes();
                
        for(int i=0;i<values.Length;i++) {
            if (values[i] is IPdfWritable)
                ((IPdfWritable)values[i]).writeAsPDF(rc);
        }
                
        rc.WriteSuffixBytes();
    }

}
