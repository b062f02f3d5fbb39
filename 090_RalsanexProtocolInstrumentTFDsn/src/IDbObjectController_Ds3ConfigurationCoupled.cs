namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Command ids of the coupled DS3 configuration object, from 200 as the other configuration objects
    /// number theirs.
    /// </summary>
    public static class IDbObjectController_Ds3ConfigurationCoupled
    {
        public const uint CommandID_Framing = 200;
    }
}
