namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Enumaeration for the types of PDH Signal mapping.
    /// </summary>
    public enum DsnPdhMapping
    {
        /// <summary>
        /// There is no item to map
        /// </summary>
        None,

        /// <summary>
        /// Mapping type E4
        /// </summary>
        E4,

        /// <summary>
        /// Mapping type E4 E3
        /// </summary>
        E4E3,

        /// <summary>
        /// Mapping type E4 E3 E2
        /// </summary>
        E4E3E2,

        /// <summary>
        /// Mapping type E4 E3 E2 E1
        /// </summary>
        E4E3E2E1,

        /// <summary>
        /// Mapping type E3
        /// </summary>
        E3,

        /// <summary>
        /// Mapping type E3 E2
        /// </summary>
        E3E2,

        /// <summary>
        /// Mapping type E3 E2 E1
        /// </summary>
        E3E2E1,

        /// <summary>
        /// Mapping type E2
        /// </summary>
        E2,

        /// <summary>
        /// Mapping type E2 E1
        /// </summary>
        E2E1,

        /// <summary>
        /// Mapping type E1
        /// </summary>
        E1,

        /// <summary>
        /// Mapping type DS3
        /// </summary>
        Ds3,

        /// <summary>
        /// Mapping type DS3 DS1
        /// </summary>
        Ds3Ds1,

        /// <summary>
        /// Mapping type DS3 E1
        /// </summary>
        Ds3E1,

        /// <summary>
        /// Mapping type DS1
        /// </summary>
        Ds1,

        /// <summary>
        /// DS1 tributaries carried in an STS-3 (electrical for Sts3e28Dsn1) or an STM-1 line,
        /// the mappings of a DSn dual receive test.
        /// </summary>
        Sts3Dsn1c28,
        Sts3c28Dsn1,
        Sts3e28Dsn1,
        Stm1Dsn1c21,

        /// <summary>
        /// The same mappings under the names the instrument code gives them. A single-level mapping is also the
        /// canvas node of that level (E4, E3, E2, E1, DS3, DS1), and the setup, position and factory tables name
        /// the nodes and the chains of nodes.
        /// </summary>
        NoNode = None,
        DS3 = Ds3, DS1 = Ds1,
        E0HdbcDirect = E4, E3MuxedInE4 = E4E3, E2MuxedInE3 = E4E3E2, E1HdbcInE2InE3 = E4E3E2E1,
        E3MuxedNode = E3, E3MuxedWithDs1 = E3E2, E3MuxedWithDs2 = E3E2E1,
        E2MuxedNode = E2, E2MuxedWithDs1 = E2E1, E1HdbcInE2 = E1,
        E3MuxedWithE4 = Ds3, E3MuxdWthE2 = Ds3Ds1, E1HdbcInE0 = Ds3E1, E1HdbcInE3 = Ds1,
        E3_INTO_E4 = E3, E2_INTO_E3 = E2, E1_INTO_E2 = E1, DS1_INTO_DS2 = Ds1,
        ONE_E1_INTO_E4 = E4E3, TWO_E1s_INTO_E4 = E4E3E2, THREE_E1s_INTO_E4 = E4E3E2E1,
        ONE_DS2_INTO_E4 = E2E1, TWO_DS2s_INTO_E4 = E3E2, THREE_DS2s_INTO_E4 = E3E2E1,
        DS2_INTO_DS1 = Ds3Ds1, E1_INTO_DS1 = Ds3E1,

        /// <summary>
        /// The factory's configuration list, grouped by the top node of each chain: the E4 chains (NTS4On0,
        /// NTNSB2 to NTNSB4), the E3 chains (NTLAN...), the E2 chains (NTMGW...), E1 (NTS7On0), the DS3 chains
        /// (NTCellController...) and DS1 (NTS1Pair).
        /// </summary>
        NTS4On0 = E4, NTNSB2 = E4E3, NTNSB3 = E4E3E2, NTNSB4 = E4E3E2E1,
        NTLANTop = E3, NTLANMiddle = E3E2, NTLANBottom = E3E2E1,
        NTMGW2 = E2, NTMGW3 = E2E1, NTS7On0 = E1,
        NTCellController = Ds3, NTCellControllerScrambled = Ds3Ds1, NTCellControllerSplit = Ds3E1, NTS1Pair = Ds1,

        /// <summary>
        /// The pattern interconnect's names, grouped by the node whose link to the pattern checker carries the
        /// chain's last level: E4, E3 (and E4-E3), E2 (and the chains ending in E2), E1 (and the chains ending
        /// in E1), DS3, DS1 (and DS3-DS1).
        /// </summary>
        E2RemoteFromRemotePcToRemoteLoop = E4,
        E2FromMediaSimulatorToPatternChecker = E3, E2FromRemotePcToPatternChecker = E4E3,
        E2FromRemotePcToPcLoopToPatternChecker = E2, E2FromPcLoopToPatternChecker = E3E2, E2FromMStoPcLoopToPatternChecker = E4E3E2,
        PdhCiscoTiEmulationBridge = E1, E2FromEthernetToPatternChecker = E2E1, E2FromDsnPcDsnEmuldPatternChecker = E3E2E1,
        PingoPairE1FromLoopToPatternChecker = E4E3E2E1, E2FromMStoPdhCiscoTiBridgeToPatternChecker = Ds3E1,
        IslFromPacsToPatternChecker = Ds3,
        E2FromMStoPatternChecker = Ds1, IslFromLiOamToPatternChecker = Ds3Ds1
    }
}
