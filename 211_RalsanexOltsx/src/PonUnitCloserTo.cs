namespace Ralsanex.Oltsx
{
    /// <summary>
    /// End of a PON link the main unit is closer to.
    /// </summary>
    public enum PonUnitCloserTo
    {
        Unspecified = 0,
        CO,
        Premises,
    }
}
