/*
 * Holds a PDF font descriptor dictionary. Each setter writes one entry through addEntry, and both
 * constructors preset the Type entry. An optional EmbeddedFont is kept aside until
 * SetNumberFromWriter numbers both objects, links the font file and returns them for output.
 */
using System;

/// <summary>
/// The font descriptor dictionary of a PDF font, optionally linked to an embedded font file.
/// </summary>
class FontDescriptor : PdfDictionary2, ICloneable
{

	EmbeddedFont fontFile;

	public FontDescriptor() : base(0)
	{
		addEntry(PdfNames.Type, PdfNames.FontDescriptor);
	}

	public FontDescriptor(int _number) : base(_number)
	{
		addEntry(PdfNames.Type, PdfNames.FontDescriptor);
	}

	public void SetAscent(int ascent)
	{
		addEntry(new PdfName("Ascent"), new PdfInteger(ascent));
	}

	public void SetDescent(int descent)
	{
		addEntry(PdfNames.Descent, new PdfInteger(descent));
	}

	public void SetFontName(PdfName fontName)
	{
		if (fontName == null)
		{
			fontName = new PdfName("unknown");
		}
		addEntry(PdfNames.FontName, fontName);
	}

	public void SetCapHeight(int capHeight)
	{
		addEntry(PdfNames.CapHeight, new PdfInteger(capHeight));
	}

	public void SetFontBBox(int[] bbox)
	{
		addEntry(PdfNames.FontBBox, new PdfIntArray(bbox));
	}

	public void SetItalicAngle(float angle)
	{
		addEntry(PdfNames.ItalicAngle, new PdfInteger(angle));
	}

	/// <summary>
	/// Stores its argument under the Flags key; TrueTypeDictionaryBuilder passes the summed
	/// FontFlags bits here.
	/// </summary>
	public void SetStemV(int flags)
	{
		addEntry(PdfNames.Flags, new PdfInteger(flags));
	}

	/// <summary>
	/// Stores its argument under the StemV key.
	/// </summary>
	public void SetMissingWidth(int stemV)
	{
		addEntry(PdfNames.StemV, new PdfInteger(stemV));
	}

	public void SetFontFile(EmbeddedFont _16)
	{
		this.fontFile = _16;
	}

	/// <summary>
	/// Only objects still numbered 0 take a number from doc.GetVersion(), so repeated calls keep
	/// existing numbers. The returned list holds the descriptor first and the font file second,
	/// when one is set.
	/// </summary>
	public VisitableList SetNumberFromWriter(PdfWriter doc)
	{
		VisitableList pdfObjects = new VisitableList();
		if (getNumber() == 0)
		{
			setNumber(doc.GetVersion());
		}
		if (fontFile != null && fontFile.getNumber() == 0)
		{
			fontFile.setNumber(doc.GetVersion());
		}
		if (fontFile != null)
		{
			addEntry(PdfNames.FontFile2, new PdfIndirectRef(fontFile));
		}
		pdfObjects.Add(new PdfObjectEntry(doc, (PdfIndirectObject) this));
		if (fontFile != null)
		{
			pdfObjects.Add(new PdfObjectEntry(doc, (PdfIndirectObject) fontFile));
		}
		return pdfObjects;
	}

	public override object Clone()
	{
		// The embedded font is cloned too, so the copy does not share it with the original.
		FontDescriptor copy = (FontDescriptor) base.Clone();
		if (fontFile != null)
		{
			copy.fontFile = (EmbeddedFont) fontFile.Clone();
		}
		return copy;
	}
}
