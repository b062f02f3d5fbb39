namespace Ralsanex.Protocol.EtherSam.DataExtractor
{
    /// <summary>
    /// Test summary node names of the WIS alarm seconds of the optical port (the same names as BertMDFParameters' WIS
    /// keys, so a node is found whichever test wrote it).
    /// </summary>
    internal static class SecondaryOpticalPortMDFParameters
    {
        public const string m_sefAlarm = "sefAlarmSeconds";
        public const string m_lofAlarm = "lofAlarmSeconds";
        public const string m_aislAlarm = "aislAlarmSeconds";
        public const string m_rdilAlarm = "rdilAlarmSeconds";
        public const string m_aispAlarm = "aispAlarmSeconds";
        public const string m_rdipAlarm = "rdipAlarmSeconds";
        public const string m_lcdpAlarm = "lcdpAlarmSeconds";
        public const string m_loppAlarm = "loppAlarmSeconds";
        public const string m_plmpAlarm = "plmpAlarmSeconds";
        public const string m_uneqpAlarm = "uneqpAlarmSeconds";
        public const string m_erdipAlarm = "erdipAlarmSeconds";
        public const string m_wislinkAlarmSeconds = "wislinkAlarmSeconds";
    }
}
