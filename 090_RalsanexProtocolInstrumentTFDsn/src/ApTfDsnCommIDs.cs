namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Command ids of the DSn/PDH objects that name theirs through constants, one nested class per object.
    /// </summary>
    public static class ApTfDsnCommIDs
    {
        /// <summary>
        /// The receive E1 injection: 200 to 203 in the order of its command factory (201 and 202, the
        /// synchronisation and set-all commands, are written as literals there).
        /// </summary>
        public static class DbE1InjectionRx
        {
            public const uint PAYLOAD_CONTENT = 200;
            public const uint SET_CHANNEL_PAYLOAD_CONTENT = 203;
        }
    }
}
