/*
 * A PDF dictionary that also keeps its constructor name as a PdfName.
 */
using System;

namespace xslfo {
class NamedBox:PdfDictionary2
{
	private PdfName pdfName;
	public NamedBox(System.String name):base(0)
	{
        pdfName = new PdfName(name);
    }
	public PdfName GetNameBytes()
	{
		return pdfName;
	}
}
}
