namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Command ids of the E1 injection object, numbered from 200 in the order of its command factory, as the
    /// other injection objects number theirs.
    /// </summary>
    public enum DbE1InjectionCommandType : uint
    {
        SetAlarmType = 200,
        SetManualErrorType = 201,
        SetAutomatedErrorType = 202,
        SetSpareBitSi0 = 203,
        SetSpareBitSi0Mask = 204,
        SetSpareBitSi1 = 205,
        SetSpareBitSi1Mask = 206,
        SetSpareBitSa4 = 207,
        SetSpareBitSa4Mask = 208,
        SetSpareBitSa5 = 209,
        SetSpareBitSa5Mask = 210,
        SetSpareBitSa6 = 211,
        SetSpareBitSa6Mask = 212,
        SetSpareBitSa7 = 213,
        SetSpareBitSa7Mask = 214,
        SetSpareBitSa8 = 215,
        SetSpareBitSa8Mask = 216,
        SetSpareBitTs16 = 217,
        SetSpareBitsTs16Mask = 218,
        SetPayloadContent = 219,
        SetIdleCode = 220,
        SetToneFrequency = 221,
        SetSyncRxTxE0Timeslot = 222,
        SetAllE0ChannelPayloadContent = 223,
        SetE0ChannelPayloadContent = 224
    }
}
