/*
 * A growable list of PDF values, written between prefix and suffix bytes with single spaces
 * between the items.
 */
using System;
using torbera.logging;

class PdfObjectList : PdfValue {
	
	public override void writeAsPDF(PdfWriter rc) {
		// An empty list writes nothing at all, not even the prefix and suffix bytes.
		if (items.Count == 0) 
		{
			return;
		}
		
		rc.WritePrefixBytes();
        
		for(int _i=0; _i < items.Count; _i++) 
		{
			if (items[_i] is IPdfWritable) 
			{
				((IPdfWritable)items[_i]).writeAsPDF(rc);
				// A space follows every item except the one at the last index.
				if ( (_i + 1) < items.Count ) 
				{
					rc.WriteSpace();
				}
			}
		}
		
		rc.WriteSuffixBytes();
	}

	public void AddItem(IPdfWritable a)
	{
		items.Add(a);
	}

	public bool IsEmpty()
	{
		return items.Count == 0;
	}

	public int GetCount()
	{
		if (items == null)
		{
			return 0;
		}
		return items.Count;
	}

	private VisitableList items = new VisitableList();

	public PdfObjectList()
	{
	}
}
