using torbera.logging;

class PdfResourceEntry : PdfDictionary2
{
	/// <summary> Returns (makes) PDF objects associated with this resource entry.
	/// 
	/// </summary>
	virtual public void  makePDFObjects(PdfWriter rc, VisitableList objs)
	{
		this.addEntry(PdfNames.Type, PdfNames.ExtGState);
		objs.Add(new PdfObjectEntry(rc, this));
	}
}
