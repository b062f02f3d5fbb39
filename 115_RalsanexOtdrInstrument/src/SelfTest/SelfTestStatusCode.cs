namespace Ralsanex.Otdr.Instrument.SelfTest
{
    /// <summary>
    /// The verdict of one self-test.
    /// </summary>
    public enum SelfTestStatusCode
    {
        STATUS_CODE_PASS,
        STATUS_CODE_FAIL,
        /// <summary>The test could not measure (see the report's error).</summary>
        STATUS_CODE_ERROR
    }
}
