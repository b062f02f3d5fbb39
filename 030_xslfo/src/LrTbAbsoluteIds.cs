/*
 * Maps a property id to its lr-tb absolute id through PropertyNames.CorrespondingLeftToRight.
 */
using torbera.logging;

class LrTbAbsoluteIds {
    private LrTbAbsoluteIds() {
    }
    
    // lr-tb
    public static int GetAbsoluteId(int a) {
        int absoluteId = PropertyNames.CorrespondingLeftToRight[a];
        // A table entry of 0 means there is no mapping. It is logged as severe, but 0 is still
        // returned to the caller.
        if ( absoluteId == 0 ) {
            Logger.getLogger().severe( "No absolute id for property '"+ PropertyNames.Names[a]+ "'" );
        }
        return absoluteId;
    }
}
