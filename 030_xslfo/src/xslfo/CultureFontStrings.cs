/*
 * Static tables keyed by culture code that give the local words for bold, italic and oblique. Only
 * German entries are filled, and a missing key yields null.
 */
using System.Collections;

namespace xslfo
    {
    public class CultureFontStrings
    {
        private CultureFontStrings()
        {
        }

        public static Hashtable bold = new Hashtable();
        public static Hashtable italic = new Hashtable();
        public static Hashtable oblique = new Hashtable();

        static CultureFontStrings()
        {
            bold["de"] = "fett";

            italic["de"] = "kursiv";

            oblique["de"] = "kursiv";

        }
    }
}
