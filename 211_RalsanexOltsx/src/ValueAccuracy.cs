namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Accuracy of a loss or ORL value: exact, or a bound when out of the instrument's range.
    /// </summary>
    public enum ValueAccuracy
    {
        Normal = 0,
        UnderEstimated = -1,
        OverEstimated = 1,
    }
}
