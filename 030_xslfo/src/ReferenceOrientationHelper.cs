/*
 * Static helpers for the reference-orientation trait. They parse the attribute into 0, 90, 180 or
 * 270 and compare the absoluteOrientation of formatting objects. Several tests rest on
 * IsQuarterTurn, DiffersFromOrientation and ToDegrees, which belong to the rest of this partial
 * class. The methods here keep no state.
 */
using System;

using torbera.logging;

using xslfo.properties;

partial class ReferenceOrientationHelper {
	private ReferenceOrientationHelper() {}

    /// <summary>
    /// Matches exact strings only, and negative angles map to their positive equivalent, so "-90"
    /// gives 270. Any other text, such as "360" or " 90", is logged and gives 0.
    /// </summary>
    public static Orientation ParseOrientation(string a) {
        if ( "0".Equals(a) ) {
            return 0;
        }
        if ( "90".Equals(a) || "-270".Equals(a) ) {
            return 90;
        }
        if ( "180".Equals(a) || "-180".Equals(a) ) {
            return 180;
        }
        if ( "270".Equals(a) || "-90".Equals(a) ) {
            return 270;
        }
        Logger.getLogger().warning( "reference-orientation cannot have value '" + a + "', using '0'");
        return 0;
    }

    /// <summary>
    /// True when exactly one of the two orientations counts as a quarter turn according to
    /// IsQuarterTurn.
    /// </summary>
    public static bool AreOrientationsDifferent( Orientation a, Orientation b) {
        return ( IsQuarterTurn(a) != IsQuarterTurn(b) );
    }
    
    public static bool AreBlocksOrientationDifferent( FormattingObject a, FormattingObject b) {
        return AreOrientationsDifferent( a.absoluteOrientation, b.absoluteOrientation );
    }
    
    public static bool HasDifferentOrientation( FormattingObject a) {
        return DiffersFromOrientation( a, a.absoluteOrientation );
    }
    
    public static bool IsSideways( FormattingObject a) {
        return IsQuarterTurn( a.absoluteOrientation );
    }

    public static bool IsUpright( Orientation a ) {
        return ! IsQuarterTurn( a );
    }

    /// <summary>
    /// A null on either side means the blocks are not aligned.
    /// </summary>
    public static bool AreBlocksAligned(FormattingObject a, FormattingObject b) {
        if( a == null || b == null) {
            return false;
        }
        return AreAligned( a.absoluteOrientation, b.absoluteOrientation );
    }

    /// <summary>
    /// Aligned when the orientations are equal or opposite. 90 and 270 differ by 180, so they are
    /// aligned; 0 and 90 are not.
    /// </summary>
    public static bool AreAligned(Orientation a, Orientation b) {
        int h = System.Math.Max(a, b);
        int l = System.Math.Min(a, b);
        int diff = h - l;
        if (diff == 0 || diff == 180) {
            return true;
        }
        return false;
    }
   
    public static Orientation GetRelativeOrientation(FormattingObject first, FormattingObject second) {
        return GetRelativeOrientationValue(first.absoluteOrientation, second.absoluteOrientation);
    }
    
    /// <summary>
    /// The angle from first to second, wrapped once into 0..359. With first 270 and second 90, -180
    /// becomes 180. Any difference other than 90, 180 or 270 yields 0.
    /// </summary>
    public static Orientation GetRelativeOrientationValue(Orientation first, Orientation second) {
        int firstDegrees = ToDegrees( first ) ;
        int secondDegrees = ToDegrees( second ) ;
        
        int diff = secondDegrees - firstDegrees;
        if ( diff < 0 ) {
            diff += 360;
        }
                
        if ( diff == 90 ) return 90;
        if ( diff == 180 ) return 180;
        if ( diff == 270 ) return 270;
        return 0;
    }
}
