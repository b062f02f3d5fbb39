/*
 * Builds a PDF date string from the local clock when the object is constructed: "D:" followed by
 * year, month, day, hour, minute and second, each zero-padded. The stamp is therefore fixed at
 * creation time, not at write time. On write, the text is escaped in place through a default-font
 * WordArea and handed with the container to WriteEncryptedText.
 */
using System;
using System.Text;

class PdfCreationDate : PdfValue {
	
	protected StringBuilder dateBuilder;
	
	public PdfCreationDate( PdfIndirectObject container ) : base(container) {
		
		DateTime _now = DateTime.Now;
		
		dateBuilder = new StringBuilder("D:");
		
		AppendPadded( dateBuilder, _now.Year, 4 ); 
		AppendPadded( dateBuilder, _now.Month,2 );
		AppendPadded( dateBuilder, _now.Day,  2 );
		AppendPadded( dateBuilder, _now.Hour, 2 );
		AppendPadded( dateBuilder, _now.Minute,2 );
		AppendPadded( dateBuilder, _now.Second, 2 );
	}
	
	private void AppendPadded( StringBuilder b, int v, int len) {
		System.String _s = System.Convert.ToString( v, PdfStreamWriter.NumberFormat );
		// Left-pads to len digits: month 3 with len 2 becomes 03. A value that is already longer
		// than len is appended uncut.
		for(int _i = len - _s.Length; _i>0; _i--) {
			b.Append("0");
		}
		b.Append(_s);
	}
		
	public override void writeAsPDF(PdfWriter rc) {
		if ( dateBuilder != null ) 
        {
            WordArea _font = new WordArea( 12f, FontManager.GetDefaultFont(), 0); 
            _font.EscapeText( dateBuilder );
			
            rc.WriteEncryptedText( GetContainer(), dateBuilder );
        }
	}
}
