/*
 * Writes a byte array as a PDF hex string: two uppercase hex digits per byte between < and >. A
 * null array writes nothing.
 */
using System;
using System.Text;

class PdfHexBytes : PdfValue {

	private byte[] bytes;
	
	public PdfHexBytes( byte[] s) {
		this.bytes = s;
	}
    
    public static String ToHexString(byte[] s) {
        StringBuilder s_ = new StringBuilder();
        s_.Append("<");
        for(int i=0;i<s.Length;i++) {
            String z = System.Convert.ToString(s[i],16);
            // Convert.ToString with base 16 yields a single digit for values below 16, so a zero
            // is prepended: 10 becomes 0A, while 255 stays FF.
            if (z.Length < 2) {
                s_.Append("0");
            }
            s_.Append(z.ToUpper());
        }
        s_.Append(">");
        return s_.ToString();
    }
	
	public override void writeAsPDF(PdfWriter rc) {
		if ( bytes != null ) {
			rc.WriteString( ToHexString( bytes ));
		}
	}   
}
