/// <summary>
/// Match results stored as a jagged array: one row per match, each row holding that match's group
/// values with group 0 first. It starts with zero rows.
/// </summary>
class RegexMatchResult 
{
    public string[][] groups;
    
    public RegexMatchResult() {
        groups = new string[0][];
    }
    
    public int GetMatchCount() {
        return groups.GetLength(0);
    }
        
    public int GetGroupCount(int a) {
        if ( groups.GetLength(0) > a ) {
            return groups[0].Length;
        } else {
            return 0;
        }
    }
    
    public bool IsEmpty() {
        return ( groups.GetLength(0) == 0 );
    }
    
    public string GetGroup(int match, int group) {
        // An index past the end gives null rather than throwing.
        if ( groups.GetLength(0) > match && groups[match].Length > group ) {
            return groups[match][group];
        }
        return null;
    }
}
