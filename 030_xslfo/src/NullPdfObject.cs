/// <summary>
/// Indirect PDF object built with base(0) whose writeAsPDF writes nothing.
/// </summary>
internal class NullPdfObject:PdfIndirectObject {
public NullPdfObject():base(0){}
	public override void writeAsPDF(PdfWriter rc)
	{
	}
}
