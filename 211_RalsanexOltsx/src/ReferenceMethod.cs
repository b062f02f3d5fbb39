namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Method by which the reference of a loss test was taken.
    /// </summary>
    public enum ReferenceMethod
    {
        Unspecified = 0,
        None = Unspecified,
        OneCord,
        TwoCords,
        ThreeCords,
        Loopback,
        NoReference,
        UnidirOneCord,
        UnidirTwoCords,
    }
}
