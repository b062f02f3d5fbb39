/*
 * PdfString variant that escapes its text and then turns each two-backslash-n sequence into
 * backslash-r. It then writes the text through WriteEncryptedText with its container.
 */
using System;

class PdfLiteralString : PdfString
{	
	
	public PdfLiteralString( PdfIndirectObject container , String u) : base(container, u ) {
	}
	
	public override void writeAsPDF(PdfWriter rc) {
		if ( text != null ) {
            WordArea _font = new WordArea( 12f, FontManager.GetDefaultFont(), 0); 
            _font.EscapeText( text );
		    text.Replace( "\\\\n", "\\r" );
			rc.WriteEncryptedText( GetContainer() , text );
		}
	}
}
