/*
 * Holds one glyph name with four integer codes; the constructor takes the Std code before the
 * Roman and Ansi codes.
 */
using System;

internal class GlyphEncodingEntry {
    public String Name;
    public int Roman;
    public int Ansi;
    public int Std;
    public int Pdf;
    public GlyphEncodingEntry(String astring, int astd, int aroman, int aansi, int apdf) {
        this.Name = astring;
        Roman = aroman;
        this.Ansi = aansi;
        this.Std = astd;
        this.Pdf = apdf;
    }
}
