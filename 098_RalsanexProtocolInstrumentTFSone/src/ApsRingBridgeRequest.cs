namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Ring APS bridge request path.
    /// </summary>
    public enum ApsRingBridgeRequest
    {
        BridgeRequestShortPath,
        BridgeRequestLongPath
    }
}
