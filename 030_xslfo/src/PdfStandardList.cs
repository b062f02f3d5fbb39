/// <summary>
/// An object list pre-filled with PdfNames.Pdf and then PdfNames.Text, in that order.
/// </summary>
class PdfStandardList : PdfObjectList {
    public PdfStandardList() {
		AddItem( PdfNames.Pdf );
		AddItem( PdfNames.Text );
	}
}
