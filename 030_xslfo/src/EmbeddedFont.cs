/*
 * A PDF stream object holding TrueType font bytes. It keeps the full font, and optionally a subset
 * made either by FontSubsetter or by copyTables. A subset can then be Flate-compressed, and
 * writeAsPDF chooses among full, subset and compressed bytes, with Length, Length1 and Filter to
 * match. setFontData must come before copyTables or an unsubsetted write, a subset must exist
 * before compress has any effect, and copyTables clears the full bytes.
 */
using System;
using System.IO;
using torbera.logging;
using torbera.exceptions;

class EmbeddedFont:PdfDictionary2, System.ICloneable
{
	private PdfEncryption encryption;
	private byte[] fontData;
	private byte[] subsetData;
	private int uncompressedLength;
	private byte[] compressedData;
	
	public void  setFontData(byte[] bytes)
	{
		fontData = bytes;
	}
	
	public void  setEncryption(PdfEncryption encryption)
	{
		this.encryption = encryption;
	}
	
	public override void  writeAsPDF(PdfWriter rc)
	{
		rc.WriteObjectStart(getNumber());
		
		// The dictionary of the font file stream.
		if (!subsetted)
		{
			// The unsubsetted path writes fontData, so it must have been set. Both lengths are the
			// raw byte count.
			addEntry(PdfNames.Length, new PdfInteger(fontData.Length));
			addEntry(PdfNames.Length1, new PdfInteger(fontData.Length));
		}
		else
		{
			// When compressed, Length is the size of the stored stream, while Length1 keeps the
			// subset's size before compression, and FlateDecode is declared.
			if (this.compressed)
			{
				addEntry(PdfNames.Length, new PdfInteger(this.compressedData.Length));
				addEntry(PdfNames.Length1, new PdfInteger(this.uncompressedLength));
				addEntry(PdfNames.Filter, PdfNames.FlateDecode);
			}
			else
			{
				addEntry(PdfNames.Length, new PdfInteger(this.subsetData.Length));
				addEntry(PdfNames.Length1, new PdfInteger(this.subsetData.Length));
			}
		}
		// The dictionary entries are written before the stream keyword. The bytes go through
		// WriteEncryptedBytes together with this object.
		rc.WriteSeparator();
		base.writeEntries(rc);
		rc.WriteAltSeparator();
		rc.WriteStreamKeyword();
		if (!subsetted)
		{
			rc.WriteEncryptedBytes(this, fontData);
		}
		else
		{
			if (compressed)
			{
				rc.WriteEncryptedBytes(this, compressedData);
			}
			else
			{
				rc.WriteEncryptedBytes(this, subsetData);
			}
		}
		rc.WriteEndStreamKeyword();
		rc.WriteEndObject();
	}
	
	private void  writeUInt32(System.IO.MemoryStream bos, long a)
	{
		// Writes big-endian, keeping only the low 32 bits, so 0x12345678 becomes 12 34 56 78.
		byte[] b = new byte[4];
		b[0] = (byte) (a >> 24);
		b[1] = (byte) (a >> 16);
		b[2] = (byte) (a >> 8);
		b[3] = (byte) (a);
		PdfStreamWriter.WriteBytes(bos, b);
	}
	
	private void  writeUInt16(System.IO.MemoryStream bos, short a)
	{
		byte[] b = new byte[2];
		b[0] = (byte) (a >> 8);
		b[1] = (byte) (a);
		PdfStreamWriter.WriteBytes(bos, b);
	}

	public void  subsetFont(TtfFontReader font, GlyphMap glyphs)
	{
		TtfFontReader subset = new TtfFontReader();
		FontSubsetter writer = new FontSubsetter();
		// WriteFont returns the subset's byte count, and only that many bytes of the reader's
		// buffer are kept.
		int newLength = writer.WriteFont(font, subset, glyphs);
		this.subsetData = new byte[newLength];
		System.Array.Copy(subset.GetData(), 0, this.subsetData, 0, newLength);
		this.subsetted = true;
	}
	
	public void  compress()
	{
		if (!this.subsetted)
			return ;
		if (this.compressed)
			return ;
		// The subset length is saved for Length1 before the subset bytes are dropped. A second
		// call returns early because compressed is already set.
		this.uncompressedLength = this.subsetData.Length;
		this.compressedData = FlateCompression.Compress(this.subsetData);
		this.subsetData = null;
		this.compressed = true;
	}

	/// <summary> Copies the minimal tables in a TrueType font file needed for subsetting.
	/// 
	/// </summary>
	/// <param name="font">the TrueType font with all of its tables
	/// </param>
	public void  copyTables(TtfFontReader font)
	{
		// Seven tables are always listed. fpgm, cvt and prep are added only when the source font
		// has them, so the directory holds 7 to 10 entries.
		VisitableList tables = new VisitableList();
		tables.Add("head");
		tables.Add("hhea");
		tables.Add("loca");
		tables.Add("maxp");
		tables.Add("glyf");
		tables.Add("hmtx");
		tables.Add("cmap");
		
		// needed by Windows PDF readers for some fonts (although not all)
		TtfTable table = font.GetTable("fpgm");
		if (table != null)
		{
			tables.Add("fpgm");
		}
		
		// Also needed by Windows PDF readers for some fonts
		table = font.GetTable("cvt ");
		if (table != null)
		{
			tables.Add("cvt ");
		}
		
		// Also needed by Windows PDF readers for some fonts
		table = font.GetTable("prep");
		if (table != null)
		{
			tables.Add("prep");
		}
		
		System.String[] names = (System.String[]) tables.ToArray(typeof(System.String));
		
		try
		{
			System.IO.MemoryStream outTables = new System.IO.MemoryStream();
			System.IO.MemoryStream outGlyf = new System.IO.MemoryStream();
			
			// Copy the table header from the original font
			((System.IO.Stream) outTables).Write(fontData, 0, 4);
			short i;
			
			// How many tables to copy over
			i = (short) names.Length;
			this.writeUInt16(outTables, i);
			
			// searchRange
			short sr = (short) 0;
			while ((1 << (sr + 1)) <= i) sr++;
			short searchRange = (short) ((1 << sr) * 16);
			this.writeUInt16(outTables, searchRange);
			
			// entrySelector
			short entrySelector = (short) sr;
			this.writeUInt16(outTables, entrySelector);
			
			// rangeShift
			short rangeShift = (short) (i * 16 - searchRange);
			this.writeUInt16(outTables, rangeShift);
			
			((System.IO.Stream) outTables).Flush();
			
			// Table data begins after the 12-byte header and 16 bytes for each directory entry.
			// For 9 tables, that is 12 + 144 = 156.
			int offset = (int) ((System.IO.Stream) outTables).Length + (i * 16);
			
			for (int j = 0; j < names.Length; j++)
			{
				// Write the tag name
				PdfStreamWriter.WriteString(outTables, names[j]);
				
				table = font.GetTable(names[j]);
				// A missing listed table is logged and ends the copy early. subsetData and
				// subsetted stay as they were, and fontData is kept.
				if (table == null)
				{
					Logger.getLogger().severe("cannot find table in '" + names[j] + "' in TrueType font file");
					return ;
				}
				
				// Write the checksum
				this.writeUInt32(outTables, (long) table.GetChecksum());
				
				// Write the offset
				this.writeUInt32(outTables, (long) offset);
				
				// Write the length
				this.writeUInt32(outTables, (long) table.GetOffset());
				
				// Table data is appended back to back with no alignment padding, so each offset is
				// the previous offset plus the amount recorded for the previous table.
				offset = offset + table.GetOffset();
				
				// write the data itself
				((System.IO.Stream) outGlyf).Write(fontData, table.GetLength(), table.GetOffset());
			}
			
			((System.IO.Stream) outTables).Flush();
			((System.IO.Stream) outGlyf).Flush();
			
			// for garbage collection
			fontData = null;
			
			System.IO.MemoryStream subset = new System.IO.MemoryStream();
			
			// The subset is the directory followed by all copied table data.
			PdfStreamWriter.WriteBytes(subset, outTables.ToArray());
			PdfStreamWriter.WriteBytes(subset, outGlyf.ToArray());
			
			((System.IO.Stream) subset).Flush();
			
			this.subsetData = subset.ToArray();
			subset = null;
			outTables = null;
			outGlyf = null;
			this.subsetted = true;
		}
		catch (System.Exception e)
		{
			Logger.getLogger().severe(e.Message, e);
			// Any failure is logged and rethrown wrapped in TORBERAException.
			throw new TORBERAException(e);
		}
	}

	public System.Object CreateCopy()
	{
		try
		{
			// The clone's object number is reset to 0, so it does not reuse the original's number.
			EmbeddedFont copy = (EmbeddedFont) base.Clone();
			copy.setNumber(0);
			return copy;
		}
		catch (System.Exception e)
		{
			throw new TORBERAException(e);
		}
	}
	
	/// <summary>
	/// subsetted selects subset output in writeAsPDF. compressed is only set by compress, after a
	/// subset exists.
	/// </summary>
	private bool subsetted = false;
	private bool compressed = false;
}
