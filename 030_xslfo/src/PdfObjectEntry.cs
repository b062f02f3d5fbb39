/// <summary>
/// Holds one indirect object's number, serialized bytes and file offset. The object-taking
/// constructor renders the object into an in-memory sub-writer obtained from rc and keeps the
/// buffered bytes. The other constructor stores number and bytes as given. The offset stays 0 until
/// SetOffset, and after ClearContent, GetContent returns null.
/// </summary>
class PdfObjectEntry {
    int number;
    byte[] content;
    long offset;

    public PdfObjectEntry(PdfWriter rc, int num, byte[] content) {
        number = num;
        this.content = content;
    }
    
    public PdfObjectEntry(PdfWriter rc, PdfIndirectObject obj) {
        Initialize( rc, obj );
    }

    private void Initialize(PdfWriter rc, PdfIndirectObject cntr) {
        // A null object leaves number 0 and content null.
        if ( cntr != null ) {            
            number = cntr.getNumber();
            PdfWriter subWriter = rc.CreateMemorySubWriter();            
            cntr.writeAsPDF( subWriter  );
            content = subWriter.GetBufferedBytes();
        }
    }
    
    public void SetOffset(long a) 
    {
        offset = a;
    }
    
    public byte[] GetContent() 
    {
        return content;
    }
    
    public int GetNumber() {
        return number;
    }
    
    public long GetOffset() 
    {
        return offset;
    }
    
    public void ClearContent() 
    {
        content = null;
    }
}
