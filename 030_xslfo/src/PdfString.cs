/*
 * The base text value copies the given string into a StringBuilder. On write, it escapes that
 * builder in place through a default-font WordArea and passes it with its container to
 * WriteEncryptedText.
 */
using System;
using System.Text;

class PdfString : PdfValue
{
	protected StringBuilder text;
	
	public PdfString( PdfIndirectObject container , String u) : base(container) {
		this.text = new StringBuilder( u );
	}
	
	public override void writeAsPDF(PdfWriter rc) {
		if ( text != null ) {
            WordArea _font = new WordArea( 12f, FontManager.GetDefaultFont(), 0); 
            _font.EscapeText( text );
            rc.WriteEncryptedText( GetContainer() , text );
		}
	}
}
