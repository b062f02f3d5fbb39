/// <summary>
/// Three independent public boolean flags, with no behaviour of their own.
/// </summary>
internal class FlagSet {
    public bool IsPrimary;
    public bool IsSecondary;
    public bool IsTertiary;
}
