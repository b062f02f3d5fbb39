namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Type of DS1 BOM
    /// </summary>
    public enum Ds1Bom
    {
        /// <summary>
        /// DS1 RAI
        /// </summary>
        Rai = 0, // Bit corresponding to Rai in DS1 BOM
        /// <summary>Reserved for customer (000001)</summary>
        ReservedForCustomer000001 = 1,
        /// <summary>Stratum traceable</summary>
        StratumTraceable = 2,
        /// <summary>Reserved for customer (000011)</summary>
        ReservedForCustomer000011 = 3,
        /// <summary>Synchronization traceability unknown</summary>
        SynchronizationTraceabilityUnknown = 4,
        /// <summary>Reserved for customer (000101)</summary>
        ReservedForCustomer000101 = 5,
        /// <summary>Stratum 2 Traceable</summary>
        Stratum2Traceable = 6,
        /// <summary>Line Loopback Activate</summary>
        LineLoopbackActivate = 7,
        /// <summary>Stratum 3 Traceable</summary>
        Stratum3Traceable = 8,
        /// <summary>Network Loopback Activate</summary>
        NetworkLoobackActivate = 9,
        /// <summary>Payload Loopback Activate</summary>
        PayloadLoobackActivate = 10,
        /// <summary>Reserved for Network use (001011)</summary>
        ReservedForNetworkUse001011 = 11,
        /// <summary>Protection switch acknowledge</summary>
        ProtectionSwitchAcknowledge = 12,
        /// <summary>Reserved for Network use (001101)</summary>
        ReservedForNetworkUse001101 = 13,
        /// <summary>NT 1 Power Off</summary>
        Nt1PowerOff = 14,
        /// <summary>Reserved for Network use (001111)</summary>
        ReservedForNetworkUse001111 = 15,
        /// <summary>CI/CSU Line Loopback</summary>
        CiCsuLineLoopback = 16,
        /// <summary>SONET Minimum Clock Traceable</summary>
        SonetMinimumClockTraceable = 17,
        /// <summary>Universal Loopback Deactivate</summary>
        UniversalLoopbackDeactivate = 18,
        /// <summary>Protection switch release</summary>
        ProtectionSwitchRelease = 19,
        /// <summary>Stratum 4 Traceable</summary>
        Stratum4Traceable = 20,
        /// <summary>Loopback retention and acknowledge</summary>
        LoopbackRetentionAndAcknowledge = 21,
        /// <summary>Under study for maintenance (010110)</summary>
        UnderStudyForMaintenance010110 = 22,
        /// <summary>ISDN Line Loopback</summary>
        IsdnLineLoopback = 23,
        /// <summary>Do not use for synchronization</summary>
        DoNotUseForSynchronization = 24,
        /// <summary>Payload Loopback Deactivate</summary>
        PayloadLoopbackDeactivate = 25,
        /// <summary>Under study for maintenance (011010)</summary>
        UnderStudyForMaintenance011010 = 26,
        /// <summary>Reserved for Customer (011011)</summary>
        ReservedForCustomer011011 = 27,
        /// <summary>Line Loopback Deactivate</summary>
        LineLoopbackDeactivate = 28,
        /// <summary>Reserved for Network use (011101)</summary>
        ReservedForNetworkUse011101 = 29,
        /// <summary>Unassign message (011110)</summary>
        UnassignMessage011110 = 30,
        /// <summary>RAI-CI</summary>
        RaiCi = 31,
        /// <summary>Reserved for network synchronization (x1xxxx)</summary>
        ReservedForNetworkSynchronization = 32,
        /// <summary>ESF protection switching line 1 (100001)</summary>
        ProtectionSwitchLine1,
        /// <summary>ESF protection switching line 2 (100010)</summary>
        ProtectionSwitchLine2,
        /// <summary>ESF protection switching line 3 (100011)</summary>
        ProtectionSwitchLine3,
        /// <summary>ESF protection switching line 4 (100100)</summary>
        ProtectionSwitchLine4,
        /// <summary>ESF protection switching line 5 (100101)</summary>
        ProtectionSwitchLine5,
        /// <summary>ESF protection switching line 6 (100110)</summary>
        ProtectionSwitchLine6,
        /// <summary>ESF protection switching line 7 (100111)</summary>
        ProtectionSwitchLine7,
        /// <summary>ESF protection switching line 8 (101000)</summary>
        ProtectionSwitchLine8,
        /// <summary>ESF protection switching line 9 (101001)</summary>
        ProtectionSwitchLine9,
        /// <summary>ESF protection switching line 10 (101010)</summary>
        ProtectionSwitchLine10,
        /// <summary>ESF protection switching line 11 (101011)</summary>
        ProtectionSwitchLine11,
        /// <summary>ESF protection switching line 12 (101100)</summary>
        ProtectionSwitchLine12,
        /// <summary>ESF protection switching line 13 (101101)</summary>
        ProtectionSwitchLine13,
        /// <summary>ESF protection switching line 14 (101110)</summary>
        ProtectionSwitchLine14,
        /// <summary>ESF protection switching line 15 (101111)</summary>
        ProtectionSwitchLine15,
        /// <summary>ESF protection switching line 16 (110000)</summary>
        ProtectionSwitchLine16,
        /// <summary>ESF protection switching line 17 (110001)</summary>
        ProtectionSwitchLine17,
        /// <summary>ESF protection switching line 18 (110010)</summary>
        ProtectionSwitchLine18,
        /// <summary>ESF protection switching line 19 (110011)</summary>
        ProtectionSwitchLine19,
        /// <summary>ESF protection switching line 20 (110100)</summary>
        ProtectionSwitchLine20,
        /// <summary>ESF protection switching line 21 (110101)</summary>
        ProtectionSwitchLine21,
        /// <summary>ESF protection switching line 22 (110110)</summary>
        ProtectionSwitchLine22,
        /// <summary>ESF protection switching line 23 (110111)</summary>
        ProtectionSwitchLine23,
        /// <summary>ESF protection switching line 24 (111000)</summary>
        ProtectionSwitchLine24,
        /// <summary>ESF protection switching line 25 (111001)</summary>
        ProtectionSwitchLine25,
        /// <summary>ESF protection switching line 26 (111010)</summary>
        ProtectionSwitchLine26,
        /// <summary>ESF protection switching line 27 (111011)</summary>
        ProtectionSwitchLine27,
        /// <summary>Transmit Node Clock</summary>
        TransmitNodeClock,
        /// <summary>Unassign message (111101)</summary>
        UnassignMessage111101,
        /// <summary>Stratum 3 Traceable</summary>
        Stratum3ETraceable,
        /// <summary>Unassigned message (111111)</summary>
        UnassignMessage111111,
        /// <summary>Invalid Value</summary>
        InvalidValue
    }
}
