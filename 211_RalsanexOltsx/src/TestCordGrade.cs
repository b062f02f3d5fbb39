namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Grade of the test cords used for the reference.
    /// </summary>
    public enum TestCordGrade
    {
        Unspecified = 0,
        Reference,
        Standard,
        G652,
        G655,
    }
}
