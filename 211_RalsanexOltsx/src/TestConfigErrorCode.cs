namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Outcome of applying a test configuration.
    /// </summary>
    public enum TestConfigErrorCode
    {
        NoError = 0,
        NoErrorStandardRemoved,
        MeasureTypeNotSupported,
        ApplyWrongFiberType,
        ApplyStandardsNoCert,
        ApplyCustomDynamicNoCert,
        ApplyCertToNoCert,
    }
}
