/*
 * Static helpers that build container-bound values. CreateTextObject returns a plain PdfString.
 * CreateEscapedTextObject returns a PdfEscapedString typed as PdfString. CreateDateObject returns
 * a PdfCreationDate stamped at the moment of the call.
 */
using System;

class PdfObjectFactory
{
	/// <summary>
	/// The private constructor leaves only the static methods usable.
	/// </summary>
	private PdfObjectFactory()
	{
	}
	
	public static PdfString CreateTextObject( String v , RenderedDocument document, PdfIndirectObject container)
	{
		return new PdfString( container, v );
	}
	
	public static PdfString CreateEscapedTextObject( String v , RenderedDocument document, PdfIndirectObject container)
	{
		return new PdfEscapedString( container, v );
	}
	
	public static PdfCreationDate CreateDateObject(RenderedDocument document, PdfIndirectObject container)
	{
		return new PdfCreationDate( container );
	}
    

}
