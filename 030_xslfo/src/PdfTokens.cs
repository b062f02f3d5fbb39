/// <summary>
/// Shared ASCII byte sequences for PDF syntax. They cover a space, the " R" that ends an indirect
/// reference, and a space followed by a newline. They also cover square brackets, angle brackets,
/// parentheses, the stream keyword with its newline, an empty array, and the dictionary delimiters
/// "&lt;&lt;\n" and "&gt;&gt; ". Each is built once through PdfStreamWriter.GetAsciiBytes when the
/// class is first used.
/// </summary>
internal class PdfTokens {
    public static readonly byte[] Space = PdfStreamWriter.GetAsciiBytes(" ");
    public static readonly byte[] SpaceR = PdfStreamWriter.GetAsciiBytes(" R");
    public static readonly byte[] SpaceNewline = PdfStreamWriter.GetAsciiBytes(" \n");
    public static readonly byte[] OpenBracket = PdfStreamWriter.GetAsciiBytes("[");
    public static readonly byte[] CloseBracket = PdfStreamWriter.GetAsciiBytes("]");
    public static readonly byte[] LessThan = PdfStreamWriter.GetAsciiBytes("<");
    public static readonly byte[] GreaterThan = PdfStreamWriter.GetAsciiBytes(">");
    public static readonly byte[] OpenParen = PdfStreamWriter.GetAsciiBytes("(");
    public static readonly byte[] CloseParen = PdfStreamWriter.GetAsciiBytes(")");
    public static readonly byte[] StreamKeyword = PdfStreamWriter.GetAsciiBytes("stream\n");
    public static readonly byte[] EmptyBytes = PdfStreamWriter.GetAsciiBytes("");
    public static readonly byte[] DictionaryStart = PdfStreamWriter.GetAsciiBytes("<<\n");
    public static readonly byte[] DictionaryEnd = PdfStreamWriter.GetAsciiBytes(">> ");
    public PdfTokens() {
    }
}
