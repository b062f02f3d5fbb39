/// <summary>
/// Static helpers that turn text into bytes (ASCII, UTF-8 or big-endian UTF-16) and write strings
/// and numbers to a stream. Numbers go through one shared NumberFormatInfo whose decimal separator
/// is forced to a point, so output does not follow the current culture. Six of the eight write
/// methods return the number of bytes written; WriteUtf8 and WriteBuilderUtf8 return nothing. The
/// private constructor keeps the class from being instantiated.
/// </summary>
internal class PdfStreamWriter {
    public static readonly System.Globalization.NumberFormatInfo NumberFormat;
    static PdfStreamWriter() {
        try {
            // If the culture cannot be created, the failure is logged and rethrown wrapped, so the
            // type initializer fails and every later use of this class throws.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-NZ");
            NumberFormat = culture.NumberFormat;
            NumberFormat.NumberDecimalSeparator = ".";
            NumberFormat.NumberGroupSeparator = ",";
            NumberFormat.PercentDecimalSeparator = ".";
        } catch (System.Exception e) {
            torbera.logging.Logger.getLogger().severe("CultureInfo.CreateSpecificCulture failed");
            throw new torbera.exceptions.TORBERAException(e);
        }
    }
    private PdfStreamWriter() {
    }
    public static byte[] GetAsciiBytes(string text) {
        return System.Text.Encoding.ASCII.GetBytes(text);
    }
    public static byte[] GetUtf8Bytes(string text) {
        return System.Text.Encoding.UTF8.GetBytes(text);
    }
    public static byte[] GetBigEndianBytes(string text) {
        return System.Text.Encoding.BigEndianUnicode.GetBytes(text);
    }
    public static byte[] GetAsciiBytes(System.Text.StringBuilder text) {
        return System.Text.Encoding.ASCII.GetBytes(text.ToString());
    }
    /// <summary>
    /// Null bytes give a null string rather than an empty one; the same holds for ToUtf8String.
    /// </summary>
    public static string ToAsciiString(byte[] bytes) {
        if (bytes == null) {
            return null;
        }
        char[] chars = System.Text.Encoding.ASCII.GetChars(bytes);
        return new string(chars);
    }
    public static string ToUtf8String(byte[] bytes) {
        if (bytes == null) {
            return null;
        }
        char[] chars = System.Text.Encoding.UTF8.GetChars(bytes);
        return new string(chars);
    }
    public static int WriteBuilder(System.IO.Stream stream, System.Text.StringBuilder text) {
        return WriteString(stream, text.ToString());
    }
    public static void WriteBuilderUtf8(System.IO.Stream stream, System.Text.StringBuilder text) {
        WriteUtf8(stream, text.ToString());
    }
    public static int WriteFloat(System.IO.Stream stream, float value) {
        string text = System.Convert.ToString(value, NumberFormat);
        return WriteString(stream, text);
    }
    /// <summary>
    /// The return value is the byte count, which for ASCII equals the character count; characters
    /// outside ASCII are written as '?' by Encoding.ASCII.
    /// </summary>
    public static int WriteString(System.IO.Stream stream, string text) {
        byte[] bytes = GetAsciiBytes(text);
        stream.Write(bytes, 0, bytes.Length);
        return bytes.Length;
    }
    /// <summary>
    /// A null array or null stream writes nothing and returns 0.
    /// </summary>
    public static int WriteBytes(System.IO.Stream stream, byte[] bytes) {
        if (bytes == null || stream == null) {
            return 0;
        }
        stream.Write(bytes, 0, bytes.Length);
        return bytes.Length;
    }
    public static void WriteUtf8(System.IO.Stream stream, string text) {
        byte[] bytes = GetUtf8Bytes(text);
        stream.Write(bytes, 0, bytes.Length);
    }
    public static int WriteInt(System.IO.Stream stream, int value) {
        string text = System.Convert.ToString(value, NumberFormat);
        return WriteString(stream, text);
    }
    public static int WriteLong(System.IO.Stream stream, long value) {
        string text = System.Convert.ToString(value, NumberFormat);
        return WriteString(stream, text);
    }
}
