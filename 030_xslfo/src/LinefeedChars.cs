/// <summary>
/// Characters the whitespace handling tests for. A linefeed and the Unicode line separator both end
/// a line; the separator gets its own kind of line break.
/// </summary>
internal class LinefeedChars {
    public const char Linefeed = '\n';
    public const char BreakChar = '\u2028';
    public const char Space = ' ';
    public const char Tab = '\t';
    private LinefeedChars() {}
}
