/*
 * A string value that is written through WriteUtf16Text with its container. Unlike PdfString, it
 * does not run EscapeText first.
 */
using System;

class PdfEscapedString : PdfString
{
	public PdfEscapedString( PdfIndirectObject container, String u) : base(container, u ) {
	}
	
	public override void writeAsPDF(PdfWriter rc) {
		if ( text != null ) {
            WordArea _font = new WordArea( 12f, FontManager.GetDefaultFont(), 0);
            rc.WriteUtf16Text( GetContainer() , text );
		}
	}
}
