namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Help topics of the smart loopback pages. The test families number their topics by thousands (RFC 2544 1000,
    /// BERT 2000, frame analyzer 3000, through mode 4000, tools 6000, EtherSAM 8000); smart loopback takes 5000 for
    /// its summary, its only page, as through mode's summary takes 4000.
    /// </summary>
    public enum HelpPageID
    {
        Result_Summary = 5000
    }
}
