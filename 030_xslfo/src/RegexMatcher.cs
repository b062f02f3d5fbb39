/*
 * Wraps a .NET Regex built once from the pattern. Match collects every match and all its groups
 * into a RegexMatchResult. Split is a static pass-through to Regex.Split using its own pattern.
 */
using System;
using System.Text.RegularExpressions;

class RegexMatcher
{
    private String pattern;
    private Regex regex;

    public RegexMatcher(String pattern)
    {
        this.pattern = pattern;
        // An invalid pattern makes the Regex constructor throw ArgumentException here.
        regex = new Regex(pattern);
    }

    public bool IsMatch(String input)
    {
        return regex.IsMatch(input);
    }

    public RegexMatchResult Match(String input)
    {
        RegexMatchResult _r = new RegexMatchResult();

        // With no match, the result keeps zero rows, so IsEmpty is true.
        if (regex.IsMatch(input))
        {
            MatchCollection matches = regex.Matches(input);

            if (matches.Count > 0)
            {
                _r.groups = new String[matches.Count][];

                for (int i = 0; i < matches.Count; i++)
                {
                    Match match = matches[i];
                    // Every match has the same group count, and a group that did not take part has
                    // an empty-string Value. For example, (a)(b)? on "a" gives the row "a", "a",
                    // "".
                    _r.groups[i] = new String[match.Groups.Count];
                    for (int group = 0; group < match.Groups.Count; group++)
                    {
                        _r.groups[i][group] = match.Groups[group].Value;
                    }
                }
            }
        }
        return _r;
    }

    public static String[] Split(String input, String pattern) {
        return Regex.Split(input, pattern);
    }
}
