/*
 * Holds one byte offset per PDF object, plus an entry 0, and writes them as a PDF cross-reference
 * section. Callers fill the array returned by GetOffsets and store the startxref position through
 * SetStartXref.
 */
using System;
using System.Text;
class CrossReferenceTable:IPdfWritable
{
	long[] xrefs;
	long startxref;
	public CrossReferenceTable(int objects)
	{
		// There is one slot more than there are objects, because slot 0 is the free-list head. For
		// example, 3 objects give 4 entries and the header line "0 4".
		this.xrefs=new long[objects+1];
		this.xrefs[0]=0;
	}
	
	public int GetEntryCount()
	{
		return this.xrefs.Length;
	}
	
	/// <summary>
	/// Appends n to 35 zeros and keeps the last totalKeyLength characters, so ZeroPad(42, 5) gives
	/// "00042". A number with more digits than totalKeyLength loses its leading digits.
	/// </summary>
	public static System.String ZeroPad(long n, int totalKeyLength)
	{
		System.Text.StringBuilder s = new System.Text.StringBuilder("");
		
		s.Append("00000000000000000000000000000000000").Append(n);
		return s.ToString(s.Length - totalKeyLength, totalKeyLength);
	}
	
	public  void  writeAsPDF(PdfWriter rc)
	{
		
		StringBuilder buf=new StringBuilder();
		rc.WriteString("xref\n");
		rc.WriteString("0 ");
		rc.WriteInt(GetEntryCount());
		rc.WriteString("\n");
		for (int i = 0; i < this.xrefs.Length; i++)
		{
			// The builder is cleared and reused for each 20-byte entry.
			buf.Length=0;
			if (i == 0)
			{
				// Entry 0 is always "0000000000 65535 f". Every other entry is its offset padded
				// to 10 digits, with generation 00000 and the in-use flag n.
				buf.AppendFormat("{0:0000000000} {1:00000} f \n", 0, 65535);
			}
			else
			{
				buf.AppendFormat("{0:0000000000} {1:00000} n \n", this.xrefs[i], 0);
			}
			rc.WriteText(buf);
		}
	}
	
	public long GetStartXref()
	{
		return startxref;
	}
	
	public void  SetStartXref(long l)
	{
		startxref = l;
	}
	
	public long[] GetOffsets()
	{
		return xrefs;
	}
}
