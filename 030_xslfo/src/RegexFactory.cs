/// <summary>
/// Static factory whose CreateMatcher builds a new RegexMatcher, and so a new Regex, on each call.
/// </summary>
class RegexFactory 
{
    private RegexFactory() {}

    public static RegexMatcher CreateMatcher(string a) {
        return new RegexMatcher(a);
    }

}
