/// <summary>
/// Declares an empty sealed class that no other class can derive from.
/// </summary>
sealed class PdfXObjectPlaceholder
{
}
