using torbera.logging;

class LrTbAbsoluteIds {
    private LrTbAbsoluteIds() {
    }
    
    // lr-tb
    public static int GetAbsoluteId(int a) {
        // A value of 0 in the table means no mapping; it is logged as severe but still returned.
        int absoluteId = PropertyNames.bby[a];
        if ( absoluteId == 0 ) {
            Logger.getLogger().severe( "No absolute id for property '"+ PropertyNames._1[a]+ "'" );
        }
        return absoluteId;
    }
}
