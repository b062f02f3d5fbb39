namespace Ralsanex.Oltsx.Thresholds
{
    /// <summary>
    /// Fills the whole collection of threshold values of a standard at once.
    /// </summary>
    public delegate void ThresholdValuesDelegate(ThresholdValueCollection values);
}
