/// <summary>
/// XSL whitespace: space, tab, linefeed and carriage return (XSL 1.1, 7.16.8).
/// </summary>
internal class WhitespaceHelper {
    private WhitespaceHelper() {}
    public static bool IsWhitespace(char c) {
        return c == ' ' || c == '\t' || c == '\n' || c == '\r';
    }
}
