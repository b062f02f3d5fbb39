namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Separator between the fields of an auto-named file (see AutoNamingSeparatorExtensions.GetText).
    /// </summary>
    public enum AutoNamingSeparator
    {
        None,
        UnderScore,
        Space,
        Dash,
        Dot,
    }
}
