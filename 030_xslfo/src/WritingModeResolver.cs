/*
 * Resolves a property id for a writing mode by exact string match. "lr-tb" and "rl-tb" go to their
 * own tables.
 */
using System;

class WritingModeResolver {
    private WritingModeResolver() {
    
    }
    
    public static int ResolveWritingMode(string writingMode, int propertyId)
    {
        if ( "lr-tb".Equals( writingMode ) ) {
            return LrTbAbsoluteIds.GetAbsoluteId( propertyId );
        }
        if ( "rl-tb".Equals( writingMode ) ) {
            return RlTbAbsoluteIds.GetAbsoluteId( propertyId );
        }
        // Any other mode, including null, returns the id unchanged.
        return propertyId;   
    }
}
