/*
 * Maps a property id to its rl-tb absolute id through PropertyNames.CorrespondingRightToLeft. When
 * the entry is 0, it logs a severe message and still returns 0.
 */
using torbera.logging;

class RlTbAbsoluteIds {
    private RlTbAbsoluteIds() {
    }
    
    // rl-tb
    public static int GetAbsoluteId(int a) {
        int v = PropertyNames.CorrespondingRightToLeft[a];
        if ( v == 0 ) {
            Logger.getLogger().severe( "No absolute id for property '"+ PropertyNames.Names[a]+ "'" );
        }
        return v;
    }
}
