/// <summary>
/// Base of the single-byte font encodings, which map codes 0-255 to glyph names and Unicode
/// values through static tables (StandardEncoding).
/// </summary>
internal abstract class FontEncoding
{
}
