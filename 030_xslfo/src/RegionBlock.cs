/*
 * A formatting object for one page region, together with a static table of accepted region names.
 * The static constructor fills the table once, mapping each name to itself. IsValidRegionName
 * looks a name up in the table. ListRegionNames joins all the keys with commas, in the map's
 * enumeration order.
 */
using System.Text;

using xslfo.collections;
using xslfo.properties;

class RegionBlock : FormattingObject {

    static public GenericMap ValidRegionNames;
    
    static RegionBlock() {
        ValidRegionNames = new GenericMap();  
        ValidRegionNames[ RegionNames.RegionBody ] = RegionNames.RegionBody;
        ValidRegionNames[ RegionNames.RegionBefore ] = RegionNames.RegionBefore;
        ValidRegionNames[ RegionNames.RegionAfter ] = RegionNames.RegionAfter;
        ValidRegionNames[ RegionNames.RegionStart ] = RegionNames.RegionStart;
        ValidRegionNames[ RegionNames.RegionEnd ] = RegionNames.RegionEnd;
        ValidRegionNames[ RegionNames.FootnoteSeparator ] = RegionNames.FootnoteSeparator;
        ValidRegionNames[ RegionNames.BeforeFloatSeparator ] = RegionNames.BeforeFloatSeparator;
    }
        
    public RegionBlock( PdfWriter rc ) : base(rc) {}
    
    static public bool IsValidRegionName(string _name) {
        // A name is valid when its lookup is non-null; because every stored value equals its key,
        // each listed name passes.
        return ValidRegionNames[_name] != null;
    }
    
    static public string ListRegionNames() {
        StringBuilder s = new StringBuilder();
        System.Collections.IDictionaryEnumerator _d = ValidRegionNames.GetEnumerator();
        while ( _d.MoveNext() ) {
            System.Collections.DictionaryEntry _e = (System.Collections.DictionaryEntry) _d.Current;
            // A comma goes only before the second and later names, so the output has no leading or
            // trailing comma.
            if ( s.Length > 0 ) {
                s.Append(",");
            }
            s.Append(_e.Key);
        }
        return s.ToString();
    }

}
