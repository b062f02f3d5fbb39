/// <summary>
/// Mutable box for one string, kept in a public field.
/// </summary>
internal class StringHolder
{
    public string Value;
}
