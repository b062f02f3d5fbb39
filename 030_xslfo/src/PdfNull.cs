/// <summary>
/// Singleton PDF null. The private constructor makes Instance the only object, and writeAsPDF emits
/// cached ASCII bytes.
/// </summary>
class PdfNull : PdfValue {
    private PdfNull() {
    }
    
    public override void writeAsPDF(PdfWriter rc) {
        rc.WriteBytes( nullBytes );
    }
    
    public static readonly PdfNull Instance = new PdfNull();
    
    /// <summary>
    /// Initialised after Instance, but read only at write time, so this order is harmless.
    /// </summary>
    private static readonly byte[] nullBytes = PdfStreamWriter.GetAsciiBytes("null");
}
