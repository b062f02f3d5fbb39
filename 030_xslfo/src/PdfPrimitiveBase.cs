/// <summary>
/// Declares an empty abstract class with no members or behaviour.
/// </summary>
abstract class PdfPrimitiveBase
{
}
