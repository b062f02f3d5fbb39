namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Command ids of the regenerator section injection object, numbered from 200 in the order of its
    /// setters, as the other injection objects number theirs.
    /// </summary>
    public enum DbRsInjectionCommandID : uint
    {
        AlarmTypeID = 200,
        AlarmBurstTypeID = 201,
        ManualErrorTypeID = 202,
        AutomatedErrorTypeID = 203,
        ErrorBurstTypeID = 204,
        TraceFormatID = 205,
        SetTraceMessageID = 206
    }
}
