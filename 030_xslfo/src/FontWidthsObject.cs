/*
 * A PDF font object that carries a character-width array in a numbered object of its own. The
 * width array is referenced indirectly, next to the first and last character codes and a font
 * descriptor link. render numbers this object, the widths object and the descriptor, and returns
 * their entries for writing. Clone gives the copy its own width array and widths object, so the
 * copy's widths are independent of the original's.
 */
using System;
using torbera.exceptions;
using torbera.logging;

internal class FontWidthsObject : PdfTypeFont, ICloneable
{
    public static int MaxCharCode = 255;

    private int firstCode;

    private int lastCode;

    private PdfIntArray widthArray;

    private PdfNumberedObject widthsObject;

	public FontWidthsObject(FontMetrics logical)
		: base(logical)
    {
        // The array starts with MaxCharCode (255) zero entries until SetWidths supplies values.
        widthArray = new PdfIntArray(new int[MaxCharCode]);
        addEntry(PdfNames.FontDescriptor, new PdfIndirectRef(this.GetLogicalFont()));
        this.widthsObject = new PdfNumberedObject(this.widthArray);
    }

	public void SetFirstCode(int a)
	{
		firstCode = a;
        addEntry(PdfNames.FirstChar, new PdfInteger(a));
	}

	/// <summary>
	/// Despite its name, this records the last character code and writes it as the LastChar entry.
	/// </summary>
	public void SetGeneration(int a)
	{
		lastCode = a;
        addEntry(PdfNames.LastChar, new PdfInteger(a));
    }

	public void SetWidths(int[] a)
	{
		widthArray.SetValues(a);
        addEntry(PdfNames.Widths, new PdfIndirectRef(widthsObject));
	}

	public override VisitableList render(PdfWriter rc)
	{
		VisitableList list = new VisitableList();
		// This object keeps a number it already has; the widths object and the descriptor are
		// given a new one from rc.GetVersion() every time render runs.
		if (getNumber() == 0)
		{
			setNumber(rc.GetVersion());
		}
        widthsObject.setNumber(rc.GetVersion());
		GetLogicalFont().setNumber(rc.GetVersion());
        list.Add(new PdfObjectEntry(rc, this));
        list.Add(new PdfObjectEntry(rc, this.widthsObject));
		AreaListUtil.addAll(list, GetLogicalFont().SetNumberFromWriter(rc));
		return list;
	}

    /// <summary>* Creates a copy.
	/// </summary>
	public override object Clone()
	{
		try
		{
			FontWidthsObject obj = (FontWidthsObject)base.Clone();
			// The copied values go into a new array and a new widths object, and the Widths entry
			// is then pointed at that object. Without this, the clone would keep referencing the
			// original's widths object.
			obj.widthArray = new PdfIntArray((int[])widthArray.GetValues().Clone());
			obj.widthsObject = new PdfNumberedObject(obj.widthArray);
            obj.addEntry(PdfNames.Widths, new PdfIndirectRef(obj.widthsObject));
			return obj;
		}
		catch (Exception ex)
		{
			throw new TORBERAException(ex);
		}
	}
}
