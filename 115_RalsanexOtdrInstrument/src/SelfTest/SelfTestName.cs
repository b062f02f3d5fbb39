namespace Ralsanex.Otdr.Instrument.SelfTest
{
    /// <summary>
    /// The self-tests an <see cref="OtdrSelfTest"/> runs.
    /// </summary>
    public enum SelfTestName
    {
        /// <summary>Loss and reflectance of the connector on the OTDR port.</summary>
        ConnectorLoss
    }
}
