namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Grade of the test cords used for the reference.
    /// </summary>
    public enum TestCordGrade
    {
        Unspecified = 0,
        None = Unspecified,
        Reference,
        Standard,
        Production = Standard,
        G652,
        G655,
    }
}
