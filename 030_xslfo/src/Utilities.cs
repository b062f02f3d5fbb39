/// <summary>
/// Holds nothing but a private constructor, so no other class can create one.
/// </summary>
internal class Utilities
{
    private Utilities()
    {
    }
}
